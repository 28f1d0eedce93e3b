/*
 * A plain record of five string fields, each null until assigned.
 */
namespace galnelix
{
    // KP360 数据库里的一条记录
    public class CSingleKP360
    {
        public string Website;
        public string Keyword;
        public string Everyday;
        public string RankInitial;
        public string Location;
    }
}
