using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Model;
using Microsoft.AppCenter.Crashes;
using System.Resources;

namespace Shared.DataAccessLayer
{
	/// <summary>
	/// File repository design pattern
	/// Access to application resources is done with this class and not directly by using the File System.
	/// </summary>
	public class FileRepository : IFileRepository
	{
		/// <summary>
		/// static instance
		/// </summary>
	    private static volatile FileRepository _fr;
		/// <summary>
		/// File System Context
		/// </summary>
		private FileSystem.Context _fsc;
		/// <summary>
		/// file IO is done in a task to allow faster load time (running it in the background)
		/// </summary>
		private Task<bool> task;

		/// <summary>
		/// syncroot
		/// </summary>
		private static object syncRoot = new object();

		/// <summary>
		/// Singleton - access to repository
		/// use singleton to allow access to currently running instance of repository and to protect from concurrency
		/// </summary>
		public static FileRepository Repository
		{
			get
			{
				if (_fr == null)
				{
					lock (syncRoot)
					{
						if (_fr == null)
						{
							// The second null check inside the lock stops two threads that both
							// saw null from each creating an instance.
							_fr = new FileRepository();
						}
					}
				}
				return _fr;
			}
		}

		/// <summary>
		/// documents already written to file
		/// </summary>
		public bool BaselineFilesSaved
		{
			// The cast throws if the setting is missing or not a bool.
			get { return (bool)GetSettingByKey("baseline_files_saved"); }
			set { SaveSettingByKey("baseline_files_saved", value); }
		}

		/// <summary>
		/// informs user file system that update has been written to IO
		/// this flag makes sure all files in file system are updated with most recent version of document
		/// </summary>
		public bool UpdateFilesSaved
		{
			get { return (bool)GetSettingByKey("update_files_saved"); }
			set { SaveSettingByKey("update_files_saved", value); }
		}

		/// <summary>
		/// current baseline document creation timestamp
		/// </summary>
		public DateTime CurrentBaselineTimestamp
		{
			get
			{
				// Written and read in the invariant culture, so a culture change between runs reads
				// the same time.
				return DateTime.Parse((string)GetSettingByKey("current_baseline_timestamp"), CultureInfo.InvariantCulture);
			}
			set
			{
				SaveSettingByKey("current_baseline_timestamp", value.ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// location of documents in baseline package
		/// </summary>
		public Uri BaselineURL { get; set; }

		/// <summary>
		/// curent update document creation timestamp
		/// </summary>
		public DateTime CurrentUpdateTimestamp
		{
			get
			{
				return DateTime.Parse((string)GetSettingByKey("current_update_timestamp"), CultureInfo.InvariantCulture);
			}
			set
			{
				SaveSettingByKey("current_update_timestamp", value.ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// new update download timestamp
		/// </summary>
		public DateTime NewUpdateTimestamp
		{
			get
			{
				return DateTime.Parse((string)GetSettingByKey("new_update_timestamp"), CultureInfo.InvariantCulture);
			}
			set
			{
				SaveSettingByKey("new_update_timestamp", value.ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// location of documents in update package
		/// </summary>
		public Uri UpdateURL { get; set; }

		/// <summary>
		/// The entity dictionary gets loaded with application document and currently stored path
		/// </summary>
		private Dictionary<string, Entity> Entities { get; set; }

		/// <summary>
		/// private constructor
		/// </summary>
		private FileRepository()
		{
			_fsc = FileSystem.Context.Instance;

			Entities = new Dictionary<string, Entity>();

			// Icons, wallpaper and coach marks are added before the background load starts, so
			// they can be looked up right away.
			foreach (KeyValuePair<string, Entity> icon in PlatformSpecificInfoRepository.Repository.GetIcons())
			{
				Entities.Add(icon.Key, icon.Value);
			}

			var wallpaper = PlatformSpecificInfoRepository.Repository.GetWallpaper();

			Entities.Add(wallpaper.Key, wallpaper.Value);

			var coachMarks = PlatformSpecificInfoRepository.Repository.GetCoachMarks();

			Entities.Add(coachMarks.Key, coachMarks.Value);

			// The constructor returns while scripts, styles, images and pages are still loading;
			// callers must wait on IsInitComplete before relying on those ids.
			task = new Task<bool>(() =>
			{
				return LoadEntitiesAndFiles();
			});

			task.Start();
		}

		private bool LoadEntitiesAndFiles()
		{
			IDictionary<string, Entity> scripts = DocumentRepository.Repository.GetScripts();

			foreach (KeyValuePair<string, Entity> script in scripts)
			{
				// Dictionary.Add throws on a duplicate id, so an id shared between any two groups
				// fails the whole load.
				Entities.Add(script.Key, script.Value);
			}

			IDictionary<string, Entity> styles = DocumentRepository.Repository.GetStyles();

			foreach (KeyValuePair<string, Entity> style in styles)
			{
				Entities.Add(style.Key, style.Value);
			}

			IDictionary<string, Entity> images = DocumentRepository.Repository.GetImages();

			foreach (KeyValuePair<string, Entity> image in images)
			{
				Entities.Add(image.Key, image.Value);
			}

			IDictionary<string, Entity> contentPages = DocumentRepository.Repository.GetContentPages();

			foreach (KeyValuePair<string, Entity> contentPage in contentPages)
			{
				Entities.Add(contentPage.Key, contentPage.Value);
			}

			// Files are written when either flag is false, and every entity is rewritten, not only
			// the changed ones. The flags are set only when every file was written.
			if (!this.BaselineFilesSaved || !this.UpdateFilesSaved)
			{
				bool allSaved = true;
				foreach (KeyValuePair<string, Entity> entity in Entities)
				{
					try
					{
						if (entity.Value.EntityType == Entity.Type.Style)
						{
							_fsc.SaveFile(entity.Value.Path, entity.Value.Name, System.Text.Encoding.UTF8.GetBytes(DocumentRepository.Repository.GetStyle(entity.Value.Id)));
						}
						if (entity.Value.EntityType == Entity.Type.Script)
						{
							_fsc.SaveFile(entity.Value.Path, entity.Value.Name, System.Text.Encoding.UTF8.GetBytes(DocumentRepository.Repository.GetScript(entity.Value.Id)));
						}
						if (entity.Value.EntityType == Entity.Type.Image)
						{
							_fsc.SaveFile(entity.Value.Path, entity.Value.Name, DocumentRepository.Repository.GetImage(entity.Value.Id));
						}
						// A page with a Source is served from its remote address, so nothing is
						// written locally for it.
						if (entity.Value.EntityType == Entity.Type.Page && entity.Value.Source == null)
						{
							_fsc.SaveFile(entity.Value.Path, entity.Value.Name, System.Text.Encoding.UTF8.GetBytes(DocumentRepository.Repository.GetContentPage(entity.Value.Id)));
						}
						if (entity.Value.EntityType == Entity.Type.Icon)
						{
							_fsc.SaveFile(entity.Value.Path, entity.Value.Name, PlatformSpecificInfoRepository.Repository.GetIconImage(entity.Value.Id));
						}
						if (entity.Value.EntityType == Entity.Type.Wallpaper)
						{
							_fsc.SaveFile(entity.Value.Path, entity.Value.Name, PlatformSpecificInfoRepository.Repository.GetWallpaperImage(entity.Value.Id));
						}
					}
					catch (Exception ex)
					{
						allSaved = false;
						Crashes.TrackError(ex, new Dictionary<string, string> { { "Entity Id", entity.Value.Id } });
					}
				}

				BaselineFilesSaved = allSaved;
				UpdateFilesSaved = allSaved;
			}

			return true;
		}

		public bool IsInitComplete()
		{
			// Blocks until the background load finishes; an exception thrown by the load is
			// rethrown here wrapped in an AggregateException.
			return this.task.Result;
		}

		public void CreateDirectory(string path)
		{
			_fsc.CreateDirectory(path);
		}

		public byte[] GetFileContentsByIdAsBytes(string id)
		{
			Entity entity = GetEntityById(id);

			return _fsc.GetFile(entity.Path, entity.Name);
		}

		public string GetFileContentsByIdAsString(string id)
		{
			Entity entity = GetEntityById(id);

			return System.Text.Encoding.UTF8.GetString(_fsc.GetFile(entity.Path, entity.Name));
		}

		public void SaveFileContentsByLocationAsBytes(string path, string name, byte[] contents)
		{
			_fsc.SaveFile(path, name, contents);
		}

		public void SaveFileContentsByLocationAsString(string path, string name, string contents)
		{
			_fsc.SaveFile(path, name, System.Text.Encoding.UTF8.GetBytes(contents));
		}

		public void DeleteFileContentsByLocation(string path, string name)
		{
			_fsc.DeleteFile(path, name);
		}

		public object GetSettingByKey(string key)
		{
			return _fsc.GetSetting(key);
		}

		public void SaveSettingByKey(string key, object setting)
		{
			_fsc.SaveSetting(key, setting);
		}

		public byte[] GetResourceByName(string path, string name)
		{
			return _fsc.GetResource(path, name);
		}

		public Entity GetEntityById(string id)
		{
			// Throws KeyNotFoundException for an unknown id, and may miss content ids while
			// loading is still running.
			return Entities[id];
		}

		public Uri GetUriFromEntityById(string id)
		{
			// If the id names a page, its Source is used as the lookup key; otherwise the id
			// itself is the key.
			string path = "";

			var page = (Page)DocumentRepository.Repository.GetNode(id);

			if (page != null)
				path = page.Source;
			else
				path = id;

			if (Entities.ContainsKey(path))
			{
				// A remote Source wins over the locally written file.
				if (Entities[path].Source != null)
					return Entities[path].Source;
				else
				{
					string p = Entities[path].Path;
					string n = Entities[path].Name;
					return _fsc.GetURI(p, n);
				}
			}
			else
			{
				// Unknown keys fall back to the page with id cpErrorPage, which must be in the
				// document or this throws.
				string p = Entities["cpErrorPage"].Path;
				string n = Entities["cpErrorPage"].Name;
				return _fsc.GetURI(p, n);
			}
		}
	}
}
