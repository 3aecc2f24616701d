// Stand-in for the payroll application's RConnect.Definitions library, which can't be had here:
// only the types and members that UploadPZ calls.
using System;

namespace RConnect.Definitions
{
	public enum ProjektSachgebiet
	{
		Lohn
	}

	public class DatabaseInformation
	{
		public DatabaseInformation(string logic, string nameDb)
		{
			Logic = logic;
		}

		public string Logic { get; private set; }
	}

	public interface IBOLibrary : IDisposable
	{
		Enums.OpenMode OpenMode { get; set; }
		bool IsOpen();
		bool Open(string user, string password, DatabaseInformation database);
		void Lock();
		void UnLock();
		object GetGlobalProjectData(ProjektSachgebiet sachgebiet, Enums.ProjektDatensatz datensatz);
	}

	public static class ResourceConnection
	{
		public enum ConnectionType
		{
		}

		// No payroll application runs here to connect to: the caller goes on to its own rconnect.dll.
		public static IBOLibrary ConnectToLibrary(ConnectionType type, string user, string password, DatabaseInformation database, Enums.OpenMode openMode)
		{
			return null;
		}
	}
}

namespace RConnect.Definitions.Enums
{
	public enum OpenMode
	{
		ReadOnly
	}

	public enum ProjektDatensatz
	{
		Global
	}
}

namespace RConnect.Definitions.Lohn
{
	public interface ILohnGlobal : IDisposable
	{
		void DoUploadHybrid(int id, string partId, DateTime from, DateTime to, string pid, bool part);
		void DoUploadHybrid(bool init, int id, string partId, DateTime periodId, string projektKey);
	}
}
