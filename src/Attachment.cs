namespace IM_Analyzer.KeyAbstractions {
	internal class Attachment : IAttachment {
		public Attachment(ulong id2, string fileName, string longFileName, byte[] data, Method method) {
			Id2 = id2;
			FileName = fileName;
			LongFileName = longFileName;
			Size = (uint)(data?.Length ?? 0);
			Data = data;
			Method = method;
		}

		public ulong Id2 { get; }
		public string FileName { get; }
		public string LongFileName { get; }
		public uint Size { get; }
		public byte[] Data { get; }
		public Method Method { get; }
	}
}
