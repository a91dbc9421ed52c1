using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

internal abstract class BaseAnalyzer : MailAnalyzer {
	public event OnProgress Progress;
	public event OnTaskCompleted TaskCompleted;

	public abstract History GetHistory(Profile profile);
	public abstract IEnumerable<Profile> GetInstalledProfiles();
	public abstract bool ProfileIsFolder();
	public abstract bool PathLooksLikeProfile(string profilePath);
	public abstract string[] ProfileExtension();
	protected abstract IList<string> Empirics { get; }
	protected abstract MailClientType ClientType { get; }

	public IEnumerable<ImsSearchResult> SearchProfiles(string folderToSearch) {
		List<ImsSearchResult> found = new List<ImsSearchResult>();
		SearchFolder(folderToSearch, found, new List<string>());
		return found;
	}

	private void SearchFolder(string folder, List<ImsSearchResult> found, List<string> warnings) {
		try {
			IEnumerable<string> candidates = ProfileIsFolder() ? new[] { folder }
				: Directory.GetFiles(folder).Where(file => ProfileExtension().Contains(Path.GetExtension(file).ToLowerInvariant()));
			foreach(string candidate in candidates.Where(PathLooksLikeProfile)) {
				found.Add(new ImsSearchResult(CreateProfile(candidate, ProfileType.FoundProfile), Empirics, warnings));
			}
			// Links are not followed: one that leads back up would never end.
			foreach(string subFolder in Directory.GetDirectories(folder).Where(subFolder => (File.GetAttributes(subFolder) & FileAttributes.ReparsePoint) == 0)) {
				SearchFolder(subFolder, found, warnings);
			}
		}
		catch(Exception e) when(e is IOException || e is UnauthorizedAccessException) {
			warnings.Add("The folder " + folder + " can't be read: " + e.Message);
		}
	}

	public Profile CreateProfile(string path, ProfileType profileType) {
		path = path.TrimEnd(Path.DirectorySeparatorChar);
		return new Profile(Path.GetFileName(path), path, profileType, ClientType);
	}

	protected static bool StartsWith(string file, byte[] signature) {
		try {
			using(FileStream stream = File.OpenRead(file)) {
				byte[] head = new byte[signature.Length];
				return stream.Read(head, 0, head.Length) == head.Length && head.SequenceEqual(signature);
			}
		}
		catch(Exception e) when(e is IOException || e is UnauthorizedAccessException) {
			return false;
		}
	}

	protected static string DumpFolder(Profile profile) => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), ProductConstants.ProductName, profile.Guid.ToString())).FullName;

	protected void OnProgress(string operationName, int percents) {
		Progress?.Invoke(operationName, percents);
	}
}
