/*
 * Holds a project's name and experiments and writes or reads them as plain, uncompressed XML
 * through XmlSerializer. Save replaces the file, and Load copies a deserialised project's name and
 * experiments into this instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Jalnerel.Colorimeter.Components.ColorimeterSupport;

namespace Jalnerel.Colorimeter.Components.Project
{
	[Serializable()]
	public class Project
	{
		public string? Name { get; set; }
		public List<Experiment>? Experiments { get; set; }

		public Project()
		{
			Name = string.Empty;
			Experiments = new List<Experiment>();
		}

		public Project(string name)
		{
			Name = name;
			Experiments = new List<Experiment>();
		}

		public void Save(string path)
		{
			FileStream output = null;
			try
			{
				output = File.Create(path);

				var x = new XmlSerializer(this.GetType());
				x.Serialize(output, this);
				output.Close();
			}
			catch
			{
				// Any failure ends silently, and the caller is not told whether the file was
				// written.
				return;
			}
			finally
			{
				output?.Close();
			}
		}

		public bool Load(string path)
		{
			FileStream fs = null;
			try
			{
				fs = File.OpenRead(path);

				var x = new XmlSerializer(typeof(Project));

				var newProject = (Project?)x.Deserialize(fs);
				fs.Close();
				// A null deserialisation result falls through to return false and leaves this
				// instance unchanged.
				if (newProject is not null)
				{
					Experiments = newProject.Experiments;
					Name = newProject.Name;
					// Sorts through Experiment.CompareTo, so the list ends up in Name order.
					Experiments.Sort();
					return true;
				}
			}
			catch
			{
				return false;
			}
			finally
			{
				fs?.Close();
			}

			return false;
		}
	}
}
