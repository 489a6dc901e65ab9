/*
 * Holds a named, timestamped run of readings and computes axis bounds for graphing, caching one
 * result each for transmittance and absorbance. Sequences sort by DateStamp, which is set at
 * construction.
 */
using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using System;
using System.Collections.Generic;
using Jalnerel.Colorimeter.Components.Graph;
using System.Xml.Serialization;

namespace Jalnerel.Colorimeter.Components.Project
{
	public enum SequenceType
	{
		TIMED,
		UNTIMED
	}

	[Serializable()]
	public class Sequence : IComparable
	{
		/// <summary>
		/// Not serialised, so each load assigns a new Guid.
		/// </summary>
		[XmlIgnore]
		public Guid Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public DateTime DateStamp { get; set; }
		public SequenceType Type { get; set; }
		public ReadingType XAxisType { get; set; }
		public string XAxisName { get; set; }
		public SortableBindingList<Reading> Readings { get; set; }

		/// <summary>
		/// GetBounds clears both caches only when the reading count differs from _numReadings, so
		/// edits that keep the count reuse the cached bounds.
		/// </summary>
		private Bounds _aBounds;
		private Bounds _tBounds;
		private int _numReadings = 0;

		public Sequence(string name, string description, SequenceType type, ReadingType xAxisType, string xAxisName)
		{
			Id = Guid.NewGuid();
			Name = name;
			Description = description;
			DateStamp = DateTime.Now;
			Type = type;
			XAxisType = xAxisType;
			XAxisName = xAxisName;
			Readings = new SortableBindingList<Reading>();
		}

		public Sequence()
		{
			Id = Guid.NewGuid();
			DateStamp = DateTime.Now;
			Readings = new SortableBindingList<Reading>();
			Name = string.Empty;
			Description = string.Empty;
		}

		public Bounds GetBounds(ColorimeterReadingType rt)
		{
			if (_numReadings != Readings.Count)
			{
				_numReadings = Readings.Count;
				_tBounds = null;
				_aBounds = null;
			}

			Bounds b = null;
			bool got = false;
			if (rt == ColorimeterReadingType.TRANSMITTANCE && _tBounds != null)
			{
				got = true;
				b = _tBounds;
			}

			if (rt == ColorimeterReadingType.ABSORBANCE && _aBounds != null)
			{
				got = true;
				b = _aBounds;
			}

			if (!got)
			{
				b = new Bounds();
				// SortedList keeps its keys ordered, so the first and last keys are the minimum
				// and maximum. A repeated value makes Add throw, which the empty catch absorbs,
				// and an X that is not a number is skipped the same way.
				var xOrder = new SortedList<float, byte>();
				var yOrder = new SortedList<float, byte>();

				// With no readings, the returned Bounds stays as newly constructed and is still
				// cached.
				if (Readings.Count > 0)
				{
					for (int i = 0; i < Readings.Count; i++)
					{
						try
						{
							xOrder.Add((float)Convert.ToDecimal(Readings[i].X), 0);
						}
						catch
						{
						}

						if (rt == ColorimeterReadingType.ABSORBANCE)
						{
							try
							{
								yOrder.Add(Readings[i].Absorbance, 0);
							}
							catch
							{
							}
						}
						else
						{
							try
							{
								yOrder.Add(Readings[i].Transmittance, 0);
							}
							catch
							{
							}
						}
					}

					// For example, X values 2, 5 and 3 give an XMin of 2 and an XMax of 5.
					b.XMax = Convert.ToDecimal(xOrder.Keys[xOrder.Keys.Count - 1]);
					b.XMin = Convert.ToDecimal(xOrder.Keys[0]);
					b.YMax = Convert.ToDecimal(yOrder.Keys[yOrder.Keys.Count - 1]);
					b.YMin = Convert.ToDecimal(yOrder.Keys[0]);
				}

				// Any type other than TRANSMITTANCE is cached as the absorbance bounds.
				if (rt == ColorimeterReadingType.TRANSMITTANCE)
				{
					_tBounds = b;
				}

				else
				{
					_aBounds = b;
				}
			}

			return b;
		}

		public int CompareTo(object? obj)
		{
			if (obj is Sequence)
			{
				return DateStamp.CompareTo(((Sequence)obj).DateStamp);
			}
			else
			{
				throw new ArgumentException("object is not a Sequence");
			}
		}
	}
}
