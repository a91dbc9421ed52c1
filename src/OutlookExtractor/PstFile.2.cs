namespace OutlookExtractor
{
    class PstFileFactory
    {
        private const int FILE_TYPE_OFFSET = 10;
        private const byte FILE_TYPE_32 = 0x0e; //14;
        private const byte FILE_TYPE_64 = 0x17; //23;

        private static readonly byte[] PST_SIGNATURE;
    }

    class Pst32bitFile : PstFile
    {
        private const int CRYPT_TYPE_OFFSET = 461;

        private const int TOTAL_FILE_SIZE_OFFSET = 168;

        private const int INDEX1_OFFSET = 196;
        private const int INDEX2_OFFSET = 188;

        //Offsets from where to read item counts.
        private const int NODE1_ITEM_COUNT_OFFSET = 496;
        private const int NODE2_ITEM_COUNT_OFFSET = 496;
        //Offsets from where to read node levels.
        private const int NODE1_NODE_LEVEL_OFFSET = 499;
        private const int NODE2_NODE_LEVEL_OFFSET = 499;
    }

    class Pst64bitFile : PstFile
    {
        private const int CRYPT_TYPE_OFFSET = 513;

        private const int TOTAL_FILE_SIZE_OFFSET = 184;

        private const int INDEX1_OFFSET = 240;
        private const int INDEX2_OFFSET = 224;

        //Offsets from where to read item counts.
        private const int NODE1_ITEM_COUNT_OFFSET = 488;
        private const int NODE2_ITEM_COUNT_OFFSET = 488;
        //Offsets from where to read node levels.
        private const int NODE1_NODE_LEVEL_OFFSET = 491;
        private const int NODE2_NODE_LEVEL_OFFSET = 491;
    }
}
