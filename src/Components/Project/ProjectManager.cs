/*
 * Keeps a Project in step with a WinForms TreeView and three Guid-keyed indexes, so experiments
 * and sequences can be found, added, moved, renamed and deleted by id. Each mutating method
 * changes the model and its tree node together: PopulateTreeView builds the tree once, and later
 * calls patch it node by node. Projects are stored as Deflate-compressed XML, or exchanged as
 * plain XML through export and import. Experiment and Sequence ids are not serialised, so each
 * load builds fresh ids and ids from an earlier manager do not carry over.
 */
using D = System.Diagnostics.Debug;
using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;
using System.Windows.Forms;
using Jalnerel.Colorimeter.Components.Localization;

namespace Jalnerel.Colorimeter.Components.Project
{
	public class ProjectManager
	{
		public Project? P { get; set; }
		/// <summary>
		/// Only the constructors set it: false after a fresh start or a load, true after an XML
		/// import.
		/// </summary>
		public bool Dirty { get; set; } = false;
		/// <summary>
		/// Empty means there is no save target yet; Saved and the parameterless SaveProject both
		/// test it.
		/// </summary>
		private string filePath = string.Empty;
		private readonly Dictionary<Guid, Experiment> experiments;
		private readonly Dictionary<Guid, Sequence> sequences;
		/// <summary>
		/// Maps each sequence id to the id of its experiment, so deletes and moves can find the
		/// parent list.
		/// </summary>
		private readonly Dictionary<Guid, Guid> seqExperiments;
		/// <summary>
		/// The root node and the per-id node maps are replaced by PopulateTreeView and then patched
		/// in place by the add, move, rename and delete methods.
		/// </summary>
		private TreeNode prNode = new ();
		private Dictionary<Guid, TreeNode> exNodes = new();
		private Dictionary<Guid, TreeNode> seNodes = new();

		public int ExperimentsCount => experiments.Count;

		public int SequencesCount => sequences.Count;

		public bool Saved
		{
			get
			{
				return filePath != string.Empty;
			}
		}

		/// <summary>
		/// Starts a new unsaved project with one default experiment, falling back to the resource
		/// keys when a localised name is missing. That experiment has no sequences, so only the
		/// experiment index needs an entry.
		/// </summary>
		public ProjectManager(TreeView tvProjects)
		{
			experiments = new Dictionary<Guid, Experiment>();
			sequences = new Dictionary<Guid, Sequence>();
			seqExperiments = new Dictionary<Guid, Guid>();
			filePath = "";
			P = new Project(Localization.Localization.GetString("ColourimeterProject") ?? "ColourimeterProject");
			P.Experiments.Add(new Experiment(Localization.Localization.GetString("AnExperiment") ?? "AnExperiment", Localization.Localization.GetString("DefaultColourimeterExperiment") ?? "DefaultColourimeterExperiment"));
			experiments.Add(P.Experiments[0].Id, P.Experiments[0]);
			Dirty = false;
			PopulateTreeView(tvProjects);
		}

		/// <summary>
		/// Wraps a project loaded from path: it is not dirty, and a later save writes back to the
		/// same file.
		/// </summary>
		private ProjectManager(Project p, string path, TreeView tvProjects)
		{
			filePath = path;
			experiments = new Dictionary<Guid, Experiment>();
			sequences = new Dictionary<Guid, Sequence>();
			seqExperiments = new Dictionary<Guid, Guid>();
			P = p;
			Dirty = false;
			IndexExperiments();
			PopulateTreeView(tvProjects);
		}

		/// <summary>
		/// Wraps an imported project: it has no file yet, so it is marked dirty and Saved stays
		/// false until a path is given.
		/// </summary>
		private ProjectManager(Project p, TreeView tvProjects)
		{
			filePath = "";
			experiments = new Dictionary<Guid, Experiment>();
			sequences = new Dictionary<Guid, Sequence>();
			seqExperiments = new Dictionary<Guid, Guid>();
			P = p;
			Dirty = true;
			IndexExperiments();
			PopulateTreeView(tvProjects);
		}

		/// <summary>
		/// Used when a file holds no project: keeps the path but starts with a fresh default
		/// project, so a later save overwrites that file.
		/// </summary>
		public ProjectManager(string path, TreeView tvProjects)
		{
			experiments = new Dictionary<Guid, Experiment>();
			sequences = new Dictionary<Guid, Sequence>();
			seqExperiments = new Dictionary<Guid, Guid>();
			filePath = path;
			P = new Project(Localization.Localization.GetString("ColourimeterProject") ?? "ColourimeterProject");
			P.Experiments.Add(new Experiment(Localization.Localization.GetString("AnExperiment") ?? "AnExperiment", Localization.Localization.GetString("DefaultColourimeterExperiment") ?? "DefaultColourimeterExperiment"));
			experiments.Add(P.Experiments[0].Id, P.Experiments[0]);
			Dirty = false;
			PopulateTreeView(tvProjects);
		}

		/// <summary>
		/// Fills the experiment, sequence and parent indexes from P; Dictionary.Add throws on a
		/// repeated id.
		/// </summary>
		private void IndexExperiments()
		{
			foreach (Experiment ex in P.Experiments)
			{
				experiments.Add(ex.Id, ex);
				IndexSequences(ex);
			}
		}

		private void IndexSequences(Experiment ex)
		{
			foreach (Sequence s in ex.Sequences)
			{
				sequences.Add(s.Id, s);
				seqExperiments.Add(s.Id, ex.Id);
			}
		}

		/// <summary>
		/// Clears the tree and rebuilds it from P. The root is named P, experiment nodes are named
		/// E: plus the id, and sequence nodes S: plus the id, with the sequence icon chosen by
		/// whether Type is TIMED.
		/// </summary>
		private void PopulateTreeView(TreeView tvProjects)
		{
			exNodes = new Dictionary<Guid, TreeNode>();
			seNodes = new Dictionary<Guid, TreeNode>();
			tvProjects.Nodes.Clear();

			prNode = new TreeNode(P.Name)
			{
				Name = "P",
				ImageKey = "Jalnerel.Colorimeter.Icons.Project.ico",
				SelectedImageKey = "Jalnerel.Colorimeter.Icons.Project.ico"
			};
			foreach (Experiment e in P.Experiments)
			{
				var tn = new TreeNode(e.Name)
				{
					Name = "E:" + e.Id.ToString(),
					ImageKey = "Jalnerel.Colorimeter.Icons.Experiment.ico",
					SelectedImageKey = "Jalnerel.Colorimeter.Icons.Experiment.ico"
				};
				exNodes.Add(e.Id,tn);
				foreach (Sequence s in e.Sequences)
				{
					var ts = new TreeNode(s.Name)
					{
						Name = "S:" + s.Id.ToString()
					};
					seNodes.Add(s.Id, ts);
					if (s.Type == SequenceType.TIMED)
					{
						ts.ImageKey = "Jalnerel.Colorimeter.Icons.TimedSequence.ico";
						ts.SelectedImageKey = "Jalnerel.Colorimeter.Icons.TimedSequence.ico";
					}

					else
					{
						ts.ImageKey = "Jalnerel.Colorimeter.Icons.UntimedSequence.ico";
						ts.SelectedImageKey = "Jalnerel.Colorimeter.Icons.UntimedSequence.ico";
					}

					tn.Nodes.Add(ts);
				}

				prNode.Nodes.Add(tn);
			}

			tvProjects.Nodes.Add(prNode);
		}

		/// <summary>
		/// Throws KeyNotFoundException for an unknown id, unlike GetSequence and GetExperiment,
		/// which return null.
		/// </summary>
		public Guid GetExperimentForSequence(Guid sId)
		{
			return seqExperiments[sId];
		}

		public Sequence? GetSequence(Guid sId)
		{
			return sequences.TryGetValue(sId, out Sequence? value) ? value : null;
		}

		public Experiment? GetExperiment(Guid exId)
		{
			return experiments.TryGetValue(exId, out Experiment? value) ? value : null;
		}

		public List<Experiment>? GetExperiments()
		{
			return P.Experiments;
		}

		/// <summary>
		/// The experiment lookup runs first, so an unknown exId throws before anything changes. An
		/// id that is already indexed makes sequences.Add throw after the sequence has been
		/// appended to the experiment's list.
		/// </summary>
		public void AddSequence(Guid exId, Sequence s)
		{
			// Update internal structures
			experiments[exId].Sequences.Add(s);
			sequences.Add(s.Id, s);
			seqExperiments.Add(s.Id, exId);
			// Update visual representation
			var tn = new TreeNode(s.Name)
			{
				Name = "S:" + s.Id.ToString()
			};
			if (s.Type == SequenceType.TIMED)
			{
				tn.ImageKey = "Jalnerel.Colorimeter.Icons.TimedSequence.ico";
				tn.SelectedImageKey = "Jalnerel.Colorimeter.Icons.TimedSequence.ico";
			}

			else
			{
				tn.ImageKey = "Jalnerel.Colorimeter.Icons.UntimedSequence.ico";
				tn.SelectedImageKey = "Jalnerel.Colorimeter.Icons.UntimedSequence.ico";
			}

			// The node is appended as the experiment node's last child, matching the append to
			// Sequences.
			exNodes[exId].Nodes.Add(tn);
			seNodes.Add(s.Id, tn);
		}

		/// <summary>
		/// Appends the experiment to P's list and as the root's last child; it is not sorted by
		/// name here.
		/// </summary>
		public void AddExperiment(Experiment ex)
		{
			P.Experiments.Add(ex);
			experiments.Add(ex.Id, ex);
			var tn = new TreeNode(ex.Name)
			{
				Name = "E:" + ex.Id.ToString(),
				ImageKey = "Jalnerel.Colorimeter.Icons.Experiment.ico",
				SelectedImageKey = "Jalnerel.Colorimeter.Icons.Experiment.ico"
			};
			prNode.Nodes.Add(tn);
			exNodes.Add(ex.Id, tn);
		}

		public void DeleteSequence(Guid sId)
		{
			// Update internal structures
			Guid exId = seqExperiments[sId];
			// Removes by reference, so it depends on the indexed Sequence being the same object as
			// the one in the experiment's list.
			experiments[exId].Sequences.Remove(sequences[sId]);
			sequences.Remove(sId);
			seqExperiments.Remove(sId);

			// Update visual representation
			seNodes[sId].Remove();
			seNodes.Remove(sId);
		}

		/// <summary>
		/// Returns false and changes nothing while the experiment still holds sequences, so callers
		/// must delete or move those first. Otherwise it removes the experiment from P, the index
		/// and the tree.
		/// </summary>
		public bool DeleteExperiment(Guid exId)
		{
			if (experiments[exId].Sequences.Count > 0)
				return false;

			// Update internal structures
			P.Experiments.Remove(experiments[exId]);
			experiments.Remove(exId);

			// Update visual presentation
			exNodes[exId].Remove();
			exNodes.Remove(exId);
			return true;
		}

		public void RenameProject(string newName)
		{
			D.Assert(P != null, nameof(P) + " != null");
			P.Name = newName;
			prNode.Text = newName;
		}

		public void RenameSequence(Guid sId, string newName, string newDescription)
		{
			sequences[sId].Name = newName;
			sequences[sId].Description = newDescription;
			seNodes[sId].Text = newName;
		}

		public void RenameExperiment(Guid exId, string newName, string newDescription)
		{
			experiments[exId].Name = newName;
			experiments[exId].Description = newDescription;
			exNodes[exId].Text = newName;
		}

		/// <summary>
		/// Adds to the target before removing from the old list. List.Remove drops the first match,
		/// so moving a sequence to its own experiment puts it at the end of that list. The tree
		/// node is rebuilt rather than reparented and goes last under the target.
		/// </summary>
		public void MoveSequence(Guid sId, Guid exId)
		{
			// Update internal structures
			Guid oldEx = seqExperiments[sId];
			experiments[exId].Sequences.Add(sequences[sId]);
			experiments[oldEx].Sequences.Remove(sequences[sId]);
			seqExperiments[sId] = exId;
			seNodes[sId].Remove();
			seNodes.Remove(sId);
			// Update visual representation

			var tn = new TreeNode(sequences[sId].Name)
			{
				Name = "S:" + sequences[sId].Id.ToString()
			};
			if (sequences[sId].Type == SequenceType.TIMED)
			{
				tn.ImageKey = "Jalnerel.Colorimeter.Icons.TimedSequence.ico";
				tn.SelectedImageKey = "Jalnerel.Colorimeter.Icons.TimedSequence.ico";
			}

			else
			{
				tn.ImageKey = "Jalnerel.Colorimeter.Icons.UntimedSequence.ico";
				tn.SelectedImageKey = "Jalnerel.Colorimeter.Icons.UntimedSequence.ico";
			}

			exNodes[exId].Nodes.Add(tn);
			seNodes.Add(sequences[sId].Id, tn);
		}

		/// <summary>
		/// Reads the whole file, inflates it and deserialises it; returns null when the file cannot
		/// be read, so callers keep the project they have.
		/// </summary>
		public static ProjectManager? LoadProject(string path, TreeView tvProjects)
		{
			FileStream fileStream = null;
			BinaryReader binaryReader = null;
			MemoryStream memoryStream = null;
			DeflateStream deflateStream = null;
			try
			{
				fileStream = new FileStream(path, FileMode.Open);
				binaryReader = new BinaryReader(fileStream);
				// The buffer is sized from the whole file length before anything is inflated.
				byte[] bytes = new byte[binaryReader.BaseStream.Length];
				binaryReader.Read(bytes, 0, bytes.Length);

				memoryStream = new MemoryStream();
				memoryStream.Write(bytes, 0, bytes.Length);
				// Rewound so the DeflateStream inflates from the first byte.
				memoryStream.Position = 0;
				deflateStream = new DeflateStream(memoryStream, CompressionMode.Decompress);
				var x = new XmlSerializer(typeof(Project));
				var newP = (Project?)x.Deserialize(deflateStream);

				deflateStream.Close();
				memoryStream.Close();
				binaryReader.Close();
				fileStream.Close();
				// Recorded only after the XML has deserialised without error.
				RegistryManager.SetLastSavedFilename(path);
				// A null result still gives a manager bound to path, through the default-project
				// constructor.
				return newP is not null ? new ProjectManager(newP, path, tvProjects) : new ProjectManager(path, tvProjects);
			}
			catch
			{
				// Doesn't really matter whether it's the XML that's wrong or the Project object 
				return null;
			}
			finally
			{
				fileStream?.Close();
				binaryReader?.Close();
				memoryStream?.Close();
				deflateStream?.Close();
			}
		}


		public bool SaveProject()
		{
			// Without a path nothing is written and false is returned; SaveProject(path) sets a
			// path first.
			if (filePath != "")
			{
				FileStream fileStream = null;
				BinaryWriter binaryWriter = null;
				MemoryStream memoryStream = null;
				DeflateStream deflateStream = null;
				try
				{
					// FileMode.Create truncates an existing file before the new bytes are written.
					fileStream = new FileStream(filePath, FileMode.Create);
					binaryWriter = new BinaryWriter(fileStream);
					memoryStream = new MemoryStream();
					deflateStream = new DeflateStream(memoryStream, CompressionLevel.Optimal);
					var x = new XmlSerializer(typeof(Project));
					x.Serialize(deflateStream, P);
					// Closing the DeflateStream flushes its last compressed block into
					// memoryStream, so ToArray must come after it. ToArray still works once that
					// close has also disposed memoryStream.
					deflateStream.Close();
					byte[] bytes = memoryStream.ToArray();
					binaryWriter.Write(bytes);
					memoryStream.Close();
					binaryWriter.Close();
					fileStream.Close();
					RegistryManager.SetLastSavedFilename(filePath);
					return true;
				}
				catch
				{
					return false;
				}
				finally
				{
					fileStream?.Close();
					binaryWriter?.Close();
					memoryStream?.Close();
					deflateStream?.Close();
				}
			}

			return false;
		}

		public void SaveProject(string path)
		{
			filePath = path;
			// Keeps the new path even if the write fails; the write's result is discarded.
			_ = SaveProject();
		}

		/// <summary>
		/// Writes P as plain, uncompressed XML and leaves filePath and Dirty unchanged; an empty
		/// path returns false.
		/// </summary>
		public bool ExportXMLFile(string path)
		{
			if (path != "")
			{
				FileStream file = null;
				try
				{
					file = new FileStream(path, FileMode.Create);
					var x = new XmlSerializer(typeof(Project));
					x.Serialize(file, P);
					file.Close();
					return true;
				}
				catch
				{
					return false;
				}
				finally
				{
					file?.Close();
				}
			}

			return false;
		}

		/// <summary>
		/// Reads plain XML as ExportXMLFile writes it. A read or parse error, or a null result,
		/// gives null.
		/// </summary>
		public static ProjectManager? ImportXMLFile(string path, TreeView tvProjects)
		{
			FileStream file = null;
			try
			{
				file = new FileStream(path, FileMode.Open);
				var x = new XmlSerializer(typeof(Project));
				var newP = (Project?)x.Deserialize(file);
				file.Close();
				return newP is not null ? new ProjectManager(newP, tvProjects) : null;
			}
			catch
			{
				return null;
			}
			finally
			{
				file?.Close();
			}
		}
	}
}
