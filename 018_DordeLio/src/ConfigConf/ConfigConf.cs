/*
 * Holds persisted settings for relative temperature display, angle-dependent emissivity and
 * automatic flag cycles. Each class has a copy constructor and a default constructor. The XML
 * serializer uses the DefaultValue attributes to leave out any member that still has that value.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;


namespace DordeLio.ConfigConf
{
	[Serializable()]
	public class RelativeTemps
	{
		[DefaultValue(UseRelativeTemps.None)]	// war vorher DefaultValue((int)0)	DEV-521 ---> DEV-527
		public UseRelativeTemps		Use;
		[DefaultValue(0)]
		public float				MinTemp;
		[DefaultValue(0)]
		public float				MaxTemp;

		/// <summary>
		/// Makes a copy of all three values, so changes to the copy don't affect rt.
		/// </summary>
		public RelativeTemps(RelativeTemps rt)
		{
			Use     = rt.Use;
			MinTemp = rt.MinTemp;
			MaxTemp = rt.MaxTemp;
		}

		public RelativeTemps()
		{
			Use     = UseRelativeTemps.None;
			MaxTemp = 0;
			MinTemp = 0;
		}
	}

	[Serializable()]
	public class AngleDepEmiss
	{
		public bool				Use;
		public Point			P0;
		public Point			P1;
		public PointF			P0F;
		public PointF			P1F;
		public float			FactorAtP1;
		[XmlIgnore]			// DEV-527
		public Point			LastP0;
		[XmlIgnore]			// DEV-527
		public Point			LastP1;
		[XmlIgnore]			// DEV-527
		public float			LastFactorAtP1;

		/// <summary>
		/// Stores both points relative to size, using the Program helper. When either dimension is
		/// 0 the call does nothing, which avoids a conversion against an empty area.
		/// RelativeToPixel below works the same way in reverse.
		/// </summary>
		public void PixelToRelative(Size size)
		{
			if (size.Width != 0 && size.Height != 0)
			{
				P0F = Program.ToRelative(P0,size);
				P1F = Program.ToRelative(P1,size);
			}
		}

		public void RelativeToPixel(Size size)
		{
			if (size.Width != 0 && size.Height != 0)
			{
				P0 = Program.ToAbsolute(P0F,size);
				P1 = Program.ToAbsolute(P1F,size);
			}
		}

		/// <summary>
		/// Reading this property has a side effect: it takes a snapshot of the current values. A
		/// second read returns false unless P0, P1 or FactorAtP1 changed in between. A new object
		/// first reports true, because LastFactorAtP1 starts at 0 while FactorAtP1 starts at 1. The
		/// snapshot fields are never written to XML, so after a load the first read also returns
		/// true.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				int		i;
				if (P0 == LastP0 && P1 == LastP1 && FactorAtP1 == LastFactorAtP1)
				{
					i = 0;
				}
				else
				{
					i = 1;
				}
				LastP0 = P0;
				LastP1 = P1;
				LastFactorAtP1 = FactorAtP1;
				return i != 0;
			}
		}

		public AngleDepEmiss(AngleDepEmiss ade)
		{
			Use      = ade.Use;
			P0       = ade.P0;
			P1       = ade.P1;
			P0F      = ade.P0F;
			P1F      = ade.P1F;
			FactorAtP1 = ade.FactorAtP1;
			LastP0   = ade.LastP0;
			LastP1   = ade.LastP1;
			LastFactorAtP1 = ade.LastFactorAtP1;
		}

		public AngleDepEmiss()
		{
			Use        = false;
			P0         = new Point(80, 60);
			P1         = new Point(0, 0);
			P0F        = new PointF(0.5F, 0.5F);
			P1F        = new PointF(0, 0);
			FactorAtP1 = 1;
			LastFactorAtP1 = 0;
		}
	}

	/// <summary>
	/// Settings for automatic flag cycles. Each DefaultValue attribute equals the value set in the
	/// constructor, and the two must be kept in step. Otherwise a value left out of the file would
	/// be read back differently from the one that was saved.
	/// </summary>
	[Serializable()]
	public class FlagAutomatic
	{
		public enum Operation
		{
			Use = 0,
			Avoid = 1,
			Smart = 2
		}

		[DefaultValue(true)]
		public bool			Enable;
		[DefaultValue(false)]
		public bool			EnableIfExternal;
		[DefaultValue(true)]
		public bool			UseMinInterval;
		[DefaultValue(false)]
		public bool			UseMaxInterval;
		[DefaultValue(false)]
		public bool			ForceAfterInit;
		[DefaultValue(false)]
		public bool			ForceAfterBiasChange;
		[DefaultValue(false)]
		public bool			HoldFramesAfterBiasChange;
		[DefaultValue(FlagAutomatic.Operation.Use)]
		public Operation	WhileRecording;
		[DefaultValue(12)]
		public int			MinInterval;
		[DefaultValue(120)]
		public int			MaxInterval;
		[DefaultValue(5)]
		public int			IntervalAfterInit;
		[DefaultValue(10)]
		public int			IntervalAfterBiasChange;

		public FlagAutomatic(FlagAutomatic fa)
		{
			Enable      = fa.Enable;
			EnableIfExternal      = fa.EnableIfExternal;
			UseMinInterval        = fa.UseMinInterval;
			UseMaxInterval        = fa.UseMaxInterval;
			ForceAfterInit        = fa.ForceAfterInit;
			ForceAfterBiasChange  = fa.ForceAfterBiasChange;
			HoldFramesAfterBiasChange = fa.HoldFramesAfterBiasChange;
			WhileRecording        = fa.WhileRecording;
			MinInterval           = fa.MinInterval;
			MaxInterval           = fa.MaxInterval;
			IntervalAfterInit     = fa.IntervalAfterInit;
			IntervalAfterBiasChange = fa.IntervalAfterBiasChange;
		}

		public FlagAutomatic()
		{
			Enable                = true;
			EnableIfExternal      = false;
			UseMinInterval        = true;
			UseMaxInterval        = false;
			ForceAfterInit        = false;
			ForceAfterBiasChange  = false;
			HoldFramesAfterBiasChange = false;
			WhileRecording        = Operation.Use;
			MinInterval           = 12;
			MaxInterval           = 120;
			IntervalAfterInit     = 5;	// changed from def 10	 DEV-43
			IntervalAfterBiasChange = 10;
		}
	}
}	
