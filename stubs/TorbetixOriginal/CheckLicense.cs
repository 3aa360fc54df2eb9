// Stand-in for CheckLicense of the maker's TorbetixOriginal library, the client of its licence
// activation server, which cannot be had. It always refuses: it finds no activation data on
// this machine, activates nothing and never confirms a serial, so the program stays in trial.
namespace TorbetixOriginal
{
	public class CheckLicense
	{
		public enum enumLisenceActivationMode
		{
			LisenceFileName,
		}

		public string strSerial = "";
		public bool nLicense = false;

		// 0: no activation data on this machine.
		public int CheckLisenceActivation(enumLisenceActivationMode mode)
		{
			return 0;
		}

		// 2 would mean a confirmed serial; this stand-in never confirms one.
		public int CheckSerial()
		{
			return 0;
		}

		// Activates nothing.
		public int LisenceActivation(enumLisenceActivationMode mode, bool bFlg)
		{
			nLicense = false;
			return 0;
		}
	}
}
