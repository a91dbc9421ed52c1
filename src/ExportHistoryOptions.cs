internal sealed class ExportHistoryOptions {
}
