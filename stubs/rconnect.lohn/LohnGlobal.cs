// Stand-in for the payroll application's rconnect.lohn.dll, which can't be had here:
// each upload writes its arguments to standard output instead of sending them.
using System;
using RConnect.Definitions.Lohn;

namespace rconnectlohn
{
	public class LohnGlobal : ILohnGlobal
	{
		public void DoUploadHybrid(int id, string partId, DateTime from, DateTime to, string pid, bool part)
		{
			Console.WriteLine("DoUploadHybrid({0}, {1}, {2:yyyy-MM-dd}, {3:yyyy-MM-dd}, {4}, {5})", id, partId, from, to, pid, part);
		}

		public void DoUploadHybrid(bool init, int id, string partId, DateTime periodId, string projektKey)
		{
			Console.WriteLine("DoUploadHybrid({0}, {1}, {2}, {3:yyyy-MM-dd}, {4})", init, id, partId, periodId, projektKey);
		}

		public void Dispose()
		{
		}
	}
}
