using System;

namespace Entities.Exceptions.General {
	internal class HistoryFileException : Exception {
		public HistoryFileException(string file, string reason) : base("The file " + file + " can't be read: " + reason) {
		}
	}
}

namespace Entities.Exceptions.OutlookExpress {
	internal class DbxFileException : General.HistoryFileException {
		public DbxFileException(string file, string reason) : base(file, reason) {
		}
	}
}

namespace Entities.Exceptions.Outlook {
	internal class PstFileException : General.HistoryFileException {
		public PstFileException(string file, string reason) : base(file, reason) {
		}
	}
}
