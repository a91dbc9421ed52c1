using System;

namespace Entities.Exceptions.General {
	internal class ProfileNotFoundException : Exception {
		public ProfileNotFoundException(string path) : base("The profile is not found: " + path) {
		}
	}
}

namespace Entities.Exceptions.OutlookExpress {
	internal class DbxFileException : Exception {
		public DbxFileException(string file, string reason) : base("The Outlook Express file " + file + " can't be read: " + reason) {
		}
	}
}

namespace Entities.Exceptions.Outlook {
	internal class PstFileException : Exception {
		public PstFileException(string file, string reason) : base("The Outlook file " + file + " can't be read: " + reason) {
		}
	}
}
