// Stand-in for the payroll application's rconnect.dll, which can't be had here:
// a library that opens for a logical name and hands out the payroll global data; its lock
// is written to standard output.
using RConnect.Definitions;

namespace rconnect
{
	public class BOLibrary : IBOLibrary
	{
		private bool _Open;

		public RConnect.Definitions.Enums.OpenMode OpenMode { get; set; }

		public bool IsOpen()
		{
			return _Open;
		}

		// An empty logical name names no data: the library stays closed.
		public bool Open(string user, string password, DatabaseInformation database)
		{
			_Open = !string.IsNullOrEmpty(database.Logic);
			return _Open;
		}

		public void Lock()
		{
			System.Console.WriteLine("Lock");
		}

		public void UnLock()
		{
			System.Console.WriteLine("UnLock");
		}

		public object GetGlobalProjectData(ProjektSachgebiet sachgebiet, RConnect.Definitions.Enums.ProjektDatensatz datensatz)
		{
			return new rconnectlohn.LohnGlobal();
		}

		public void Dispose()
		{
			_Open = false;
		}
	}
}
