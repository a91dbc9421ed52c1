namespace OutlookExtractor
{
    abstract class CryptEngine
    {
        internal abstract void Decrypt(byte[] data);
    }
}
