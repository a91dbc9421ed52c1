namespace OutlookExtractor
{
    class TransposeCryptEngine : CryptEngine
    {
        private static readonly byte[] TRANSPOSE;
    }
}
