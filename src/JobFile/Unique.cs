/*
 * Helpers for instance names of the form "prefix n". The name "Output File 1" loses its suffix,
 * but "Out 12" is unchanged because only a single trailing digit counts.
 */
using System.Security;

namespace JobFile
{
	public static class Unique
	{
		public static string RemoveInstanceNumberFromName(string name)
		{
			if (name.Length < 2)
				return name;
			if (name[name.Length - 2] == ' ' && name[name.Length - 1] >= '0' && name[name.Length - 1] <= '9')
				return name.Substring(0, name.Length - 2);
			return name;
		}

		public static string MakeUniqueNameAttempt(string prefix, int n)
		{
			return string.Format("{0} {1}", prefix, n);
		}
	}
}
