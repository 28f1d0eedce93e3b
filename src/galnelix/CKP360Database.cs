/*
 * Holds the one shared in-memory list of KP360 records that the dialog and tests index into.
 */
using System.Collections.Generic;

namespace galnelix
{
    // 程序唯一的 KP360 内存数据库
    public class CKP360Database
    {
        public static CKP360Database singletonKP360Database = new CKP360Database();

        public List<CSingleKP360> Expect = new List<CSingleKP360>();
    }
}
