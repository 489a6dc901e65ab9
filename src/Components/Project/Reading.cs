/*
 * Holds one colorimeter measurement: an X input kept as text, a transmittance with absorbance
 * derived from it, a colour channel, and a type that decides whether X must be numeric. GetReading
 * parses a device line into a label-typed reading, and CompareTo orders readings of the same type.
 */
using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using System;

namespace Jalnerel.Colorimeter.Components.Project
{
	public enum ReadingType
	{
		NUMERIC,
		LABEL,
		INTERVAL
	}

	[Serializable()]
	public class Reading : IComparable
	{
		private string _x;
		private float _transmittance;
		private string _label;
		private ReadingType _type;
		private ColorimeterColor _color;

		/// <summary>
		/// Input value of the reading, i.e. pH or time
		/// </summary>
		public string X
		{
			get { return _x; }
			set
			{
				// Checks against the Type set at that moment, which is NUMERIC on a new Reading,
				// so Type must be assigned before a non-numeric X.
				if (_type == ReadingType.NUMERIC)
				{
					if (!float.TryParse(value, out _))
						throw new Exception(Localization.Localization.GetString("InvalidValue"));
				}

				_x = value;
			}
		}

		/// <summary>
		/// Transmittance value as measure by the colorimeter
		/// </summary>
		public float Transmittance
		{
			get => _transmittance;
			set => _transmittance = value;
		}

		/// <summary>
		/// Absorbance calacluation from @Transmittance 
		/// </summary>
		public float Absorbance
		{
			get
			{
				// Zero transmittance returns a fixed 3.0 instead of calling Conversion.Absorbance.
				if (Convert.ToDecimal(_transmittance) == 0m)
					return 3.0f;
				return Conversion.Absorbance(_transmittance);
			}
		}

		public string Label
		{
			get => _label;
			set => _label = value;
		}

		/// <summary>
		/// Dictates the usage of labels for the reading, use is deprecated
		/// </summary>
		public ReadingType Type
		{
			get => _type;
			set => _type = value;
		}

		public ColorimeterColor Color
		{
			get => _color;
			set => _color = value;
		}

		public string ColorString
		{
			get
			{
				// Builds a resource key from the colour name with its first letter kept and the
				// rest lower-cased, so BLUE or Blue both give Blue.
				string temp = _color.ToString();
				return Localization.Localization.GetString(temp[..1] + temp.Substring(1, temp.Length - 1).ToLowerInvariant());
			}
		}

		public Reading()
		{
		}

		public Reading(string x, float transmission, string label, ReadingType type, ColorimeterColor color)
		{
			// LABEL readings accept any X; NUMERIC and INTERVAL need text that float.TryParse
			// accepts.
			if (type != ReadingType.LABEL && !float.TryParse(x, out _))
				throw new Exception("Invalid value");

			_x = x; _transmittance = transmission; _label = label; _type = type; _color = color;
		}

		public static Reading? GetReading(string value)
		{
			try
			{
				var c = ColorimeterColor.Blue;
				// The second character picks the channel, with Blue for any other letter. The
				// digits from the third character on are divided by 10, so TR1234 gives Red with
				// 123.4, while cal fails the conversion and returns null.
				switch (value.Substring(1, 1))
				{
					case "R":
						{
							c = ColorimeterColor.Red;
							break;
						}

					case "G":
						{
							c = ColorimeterColor.Green;
							break;
						}

					case "B":
						{
							c = ColorimeterColor.Blue;
							break;
						}
				}

				var tR = (float)Convert.ToDecimal(value[2..]);
				tR /= 10.0f;
				return new Reading("", tR, "", ReadingType.LABEL, c);
			}
			catch
			{
				return null;
			}
		}

		public int CompareTo(object? obj)
		{
			if (obj is Reading reading)
			{
				if (reading.Type == Type)
				{
					if (Type != ReadingType.LABEL)
					{
						// Non-label X values are compared as decimals, so 9 sorts before 10;
						// readings of different types compare equal.
						return Convert.ToDecimal(X).CompareTo(Convert.ToDecimal(reading.X));
					}
					else
					{
						if (X == null)
							return 0;
						return X.CompareTo(reading.X);
					}
				}
				else
				{
					return 0;
				}
			}
			else
			{
				throw new ArgumentException("object is not a Sequence");
			}
		}
	}
}
