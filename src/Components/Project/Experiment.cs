/*
 * Holds a named, described group of sequences that a project lists, with CompareTo ordering
 * experiments by Name alone.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalnerel.Colorimeter.Components.Project
{
	[Serializable()]
	public class Experiment : IComparable
	{
		/// <summary>
		/// Not serialised, so every load gives each experiment a fresh Guid; ids only stay stable
		/// within one session.
		/// </summary>
		[XmlIgnore]
		public Guid Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public List<Sequence> Sequences { get; set; }

		public Experiment()
		{
			Id = Guid.NewGuid();
			Sequences = new List<Sequence>();
			Name = string.Empty;
			Description = string.Empty;
		}

		public Experiment(string name, string description)
		{
			Id = Guid.NewGuid();
			Name = name;
			Description = description;
			Sequences = new List<Sequence>();
		}

		public int CompareTo(object? obj)
		{
			if (obj is Experiment)
			{
				return Name.CompareTo(((Experiment)obj).Name);
			}
			else
			{
				throw new ArgumentException("object is not a Experiment");
			}
		}
	}
}
