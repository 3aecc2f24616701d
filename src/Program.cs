using System;
using System.Reflection;

namespace UploadPZ
{
	class Program
	{
		static RConnect.Definitions.IBOLibrary _Lib;
		/// <remarks>
		/// Es muss eine dynamische Bibliothek aufgerufen werden, in die dann die Daten hochgeladen werden und die die Schnittstelle implementiert!
		/// </remarks>
		static void Main(string[] args)
		{
			// At least seven arguments are needed; fewer ends the program silently without opening
			// the library.
			if (args.Length >= 7)
			{
				try
				{
					var count = 0;
					var logic = args[count++];
					var nameDb = args[count++];
					bool init = false;
					string type;
					int id;
					string partId;

					// A boolean in the second slot means the database name was left out; the index
					// steps back so that same argument is read again as the init flag, and every
					// later argument shifts one place left.
					if (bool.TryParse(nameDb, out init))
					{
						//vermutlich init-kennung erkennbar
						nameDb = string.Empty;
						count--;
					}
					init = Boolean.Parse(args[count++]);
					type = args[count++];
					id = Int32.Parse(args[count++]);
					partId = args[count++];
					using (var lohnglobal = GetGlobalProjectData(logic, nameDb))
					{
						if (lohnglobal != null)
						{
							if (type == "request")
							{
								var from = DateTime.Parse(args[count++]);
								// The last argument is read without advancing the index, so
								// "request" ends after the range end date.
								var to = DateTime.Parse(args[count]);
								lohnglobal.DoUploadHybrid(id, partId, from, to, "", true);
							}
							else if (type == "partInitial")
							{
								var from = DateTime.Parse(args[count++]);
								// A partial initial upload covers a single day, so the range
								// starts and ends on the same date.
								var to = from;
								var pid = args[count++];
								var part = Boolean.Parse(args[count]);
								lohnglobal.DoUploadHybrid(id, partId, from, to, pid, part);
							}
							else
							{
								var periodId = DateTime.Parse(args[count++]);
								// A project key is read when an argument follows the period.
								var projektKey = args.Length > count ? args[count] : string.Empty;
								lohnglobal.DoUploadHybrid(init, id, partId, periodId, projektKey);
							}
						}
					}
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message + Environment.NewLine + String.Join(" ", args));
					// Rethrown after the message box, so the process still ends with the unhandled
					// exception.
					throw;
				}
				finally
				{
					// Runs after the using block, so the lock taken when the library was opened is
					// released only after the upload is finished, and also when it failed.
					if (_Lib != null)
					{
						_Lib.UnLock();
						_Lib.Dispose();
						_Lib = null;
					}
				}
			}
		}

		private static RConnect.Definitions.Lohn.ILohnGlobal GetGlobalProjectData(string logic, string nameDb)
		{
			_Lib = RConnect.Definitions.ResourceConnection.ConnectToLibrary((RConnect.Definitions.ResourceConnection.ConnectionType)0, "", "",
				new RConnect.Definitions.DatabaseInformation(logic, nameDb),
				RConnect.Definitions.Enums.OpenMode.ReadOnly);

			if (_Lib == null)
			{
				// Falls back to creating the library instance from the DLL beside the executable
				// when connecting returns nothing.
				var path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
				_Lib = System.Reflection.Assembly.LoadFrom(System.IO.Path.Combine(path, "rconnect.dll")).CreateInstance("rconnect.BOLibrary") as RConnect.Definitions.IBOLibrary;
			}
			if (_Lib == null)
			{
				System.Windows.Forms.MessageBox.Show("Failed to connect to the library.");
				return null;
			}
			//Bibliothek öffnen wenn noch nicht der Fall
			if (!_Lib.IsOpen())
			{
				_Lib.OpenMode = RConnect.Definitions.Enums.OpenMode.ReadOnly;
				if (!_Lib.Open(string.Empty, string.Empty, new RConnect.Definitions.DatabaseInformation(logic, nameDb)))
				{
					System.Windows.Forms.MessageBox.Show("Failed to open the library.");
					return null;
				}
			}

			_Lib.Lock();

			RConnect.Definitions.Lohn.ILohnGlobal globalData = null;
			try
			{
				// If this throws or returns nothing, the library is released and reloaded from the DLL
				// below, and the global data object is then created directly from the payroll DLL.
				globalData = _Lib.GetGlobalProjectData(RConnect.Definitions.ProjektSachgebiet.Lohn, RConnect.Definitions.Enums.ProjektDatensatz.Global) as RConnect.Definitions.Lohn.ILohnGlobal;
			}
			catch (Exception)
			{
				_Lib.UnLock();
				_Lib.Dispose();
				_Lib = null;
			}

			if (_Lib == null || globalData == null)
			{
				if (_Lib != null)
				{
					_Lib.UnLock();
					_Lib.Dispose();
				}
				var path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
				_Lib = System.Reflection.Assembly.LoadFrom(System.IO.Path.Combine(path, "rconnect.dll")).CreateInstance("rconnect.BOLibrary") as RConnect.Definitions.IBOLibrary;
				if (_Lib == null)
				{
					System.Windows.Forms.MessageBox.Show("Failed to create the library instance.");
					return null;
				}
				//Bibliothek öffnen wenn noch nicht der Fall
				if (!_Lib.IsOpen())
				{
					_Lib.OpenMode = RConnect.Definitions.Enums.OpenMode.ReadOnly;
					if (!_Lib.Open(string.Empty, string.Empty, new RConnect.Definitions.DatabaseInformation(logic, nameDb)))
					{
						System.Windows.Forms.MessageBox.Show("Failed to open the library.");
						return null;
					}
				}
				_Lib.Lock();
				try
				{
					globalData = System.Reflection.Assembly.LoadFrom(System.IO.Path.Combine(path, "rconnect.lohn.dll"))
						.CreateInstance("rconnectlohn.LohnGlobal") as RConnect.Definitions.Lohn.ILohnGlobal;
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message);
					throw;
				}
			}
			return globalData;

		}
	}


}
