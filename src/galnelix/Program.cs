/*
 * Builds one record from five command-line arguments and appends it to the shared database list.
 * It then opens the edit dialog on that record's index and, on OK, prints the fields tab-separated
 * to the console.
 */
using System;
using System.Windows.Forms;

namespace galnelix
{
    static class Program
    {
        // 参数：网站 关键词 每日 初始排名 位置
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            CSingleKP360 record = new CSingleKP360();
            // With any other argument count a record is still added, with every field null.
            if (args.Length == 5)
            {
                record.Website = args[0];
                record.Keyword = args[1];
                record.Everyday = args[2];
                record.RankInitial = args[3];
                record.Location = args[4];
            }
            CKP360Database.singletonKP360Database.Expect.Add(record);
            // The new record is last in the list, so its index is Count - 1.
            EditKP360Data dialog = new EditKP360Data(CKP360Database.singletonKP360Database.Expect.Count - 1);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                CSingleKP360 result = dialog.GetResult();
                Console.WriteLine(string.Join("\t", result.Website, result.Keyword, result.Everyday, result.RankInitial, result.Location));
            }
        }
    }
}
