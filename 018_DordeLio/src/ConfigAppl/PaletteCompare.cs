using System;

namespace DordeLio.ConfigAppl
{
	public partial class PaletteCompare
	{
		/// <summary>
		/// The GUID text a palette entry is known by (its string form).
		/// </summary>
		private static string GetGuid(Object pal)
		{
			return pal == null ? "" : pal.ToString();
		}
	}
}
