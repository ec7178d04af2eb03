/*
 * Holds per-camera field-calibration corrections in CaliExt-<serial>.xml. There is one FieldCal
 * for each combination of FOV and temperature range, kept in an array that grows by one for each
 * new combination. Lookups match on exact values. GetEntry and SetEntry both add an entry when no
 * match exists, so a read can change the table. Load must run before any other member, because the
 * data field is null until then.
 */
using System.Xml.Serialization;

using System;
using System.IO;


namespace DordeLio.ConfigFieldCal
{
	[Serializable()]
	public class FieldCal
	{
		public float	Offset;
		public float	Gain;
		public float	P1;			// Details für Debug
		public float	P1Diff;		// Details für Debug
		public float	P2;			// Details für Debug
		public float	P2Diff;		// Details für Debug
		public FieldCal(FieldCal fc)
		{
			Offset = fc.Offset;
			Gain   = fc.Gain;
			P1     = fc.P1;
			P2     = fc.P2;
			P1Diff = fc.P1Diff;
			P2Diff = fc.P2Diff;
		}

		/// <summary>
		/// The defaults are offset 0 and gain 1.
		/// </summary>
		public FieldCal()
		{
			Offset = 0;
			Gain   = 1;
			P1     = 0;		// Details für Debug
			P2     = 100;		// Details für Debug
			P1Diff = 0;		// Details für Debug
			P2Diff = 0;		// Details für Debug
		}
	}

	public class Entry
	{
		public int		FOV;
		public float	TempLo;
		public float	TempHi;
		public FieldCal	Cal;

		/// <summary>
		/// Stores a new copy of fc, so later changes to fc don't reach the entry.
		/// </summary>
		public Entry(int fov, float lo, float hi, FieldCal fc)
		{
			FOV     = fov;
			TempLo  = lo;
			TempHi  = hi;
			Cal    = new FieldCal(fc);
		}

		public Entry()
		{
			FOV     = 0;
			TempHi  = 0;
			TempLo  = 0;
			Cal    = new FieldCal();
		}
	}

	public class CaliExtTable
	{
		public	FieldCalMode	Mode;
		/// <summary>
		/// The array stays null until the first entry is added.
		/// </summary>
		public	Entry[]	Entries;

		public CaliExtTable()
		{
			Mode = FieldCalMode.Off;
			Entries = null;
		}
	}


	[Serializable()]
	public class CaliExtData
	{
		public CaliExtTable		Table;

		public CaliExtData()
		{
			Table = new CaliExtTable();
		}
	}

	public class Config:ConfigFile.ConfigBase
	{
		CaliExtData	data;

		public Config(string path, ulong SerialNumber):base(Path.Combine(path, String.Format("CaliExt-{0}.xml", SerialNumber)))
		{
		}

		/// <summary>
		/// Returns the stored FieldCal object itself, not a copy, so changes made by the caller go
		/// straight into the table. When FOV, TempLo and TempHi have no exact match, the array is
		/// grown by one and a default entry (offset 0, gain 1) is added and returned. Calling with
		/// the same values again then finds that entry.
		/// </summary>
		public FieldCal GetEntry(int FOV, float TempLo, float TempHi)
		{
			Entry	entry;
			int		i;
			int		Indx = 0;

			Entry[] entries;
			CaliExtTable table = data.Table;
			entries = table.Entries;
			if (entries != null)
			{
				Entry[] el = entries;
				i      = 0;
				int j  = el.Length;
				if (0 < j)
				{
					do
					{
						entry = el[i];
						if (FOV == entry.FOV && TempLo == entry.TempLo && TempHi == entry.TempHi)
						{
							// Exit if existing
							return entry.Cal;
						}
						i = i + 1;
					}
					while (i < j);
				}
				Indx = entries.Length;
				Array.Resize(ref table.Entries, Indx + 1);
			}
			else
			{
				table.Entries = new Entry[1];
			}

			data.Table.Entries[Indx] = new Entry(FOV, TempLo, TempHi, new FieldCal());
			return data.Table.Entries[Indx].Cal;
		}

		/// <summary>
		/// An existing entry receives val itself, not a copy. A new entry is appended and stores a
		/// copy of val through the Entry constructor.
		/// </summary>
		public void SetEntry(int FOV, float TempLo, float TempHi, FieldCal val)
		{
			Entry	entry;
			int		i;
			int		nelements = 0;

			Entry[]	entries;
			CaliExtTable		table     = data.Table;
			entries      = table.Entries;

			if (entries!=null)
			{
				Entry[] el;
				el    = entries;
				i     = 0;
				int j = el.Length;
				if (0 < j)
				{
					do
					{
						entry = el[i];
						if (FOV == entry.FOV && TempLo == entry.TempLo && TempHi == entry.TempHi)
						{
							// Exit if existing
							entry.Cal = val;
							return;
						}
						i = i + 1;
					}
					while (i < j);
				}
				nelements = entries.Length;
				Array.Resize(ref table.Entries, nelements + 1);
			}
			else
			{
				table.Entries = new Entry[1];
			}

			data.Table.Entries[nelements] = new Entry(FOV, TempLo, TempHi, val);
		}

		public FieldCalMode Mode
		{
			get { return data.Table.Mode; }
			set { data.Table.Mode = value; }
		}

		public void Save()
		{
			SaveData(data);
		}

		/// <summary>
		/// A missing or unreadable file leaves an empty table with Mode Off.
		/// </summary>
		public void Load()
		{
			CaliExtData	loaded_data = (CaliExtData)LoadData(typeof(CaliExtData));

			data = loaded_data;

			if (loaded_data==null)
			{
				data = new CaliExtData();
			}
		}
	}
}
