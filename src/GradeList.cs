/*
 * Holds two pairs of fixed twelve-entry label tables that an integer flag selects between: 0 picks
 * the g_ tables and any other value picks the y_ tables. Each pair has a full-label getter and a
 * short-label getter. Positions line up across all four arrays, so one stored index can be shown
 * in either form.
 */
namespace SchoolContact
{
    public class GradeList
    {
        /// <summary>
        /// Returns the field's array itself rather than a copy, so a caller that writes into the
        /// result changes it for every later call. Example: i = 0 gives g_name, and 1, -1 or 7 all
        /// give y_name.
        /// </summary>
        public string[] Get_g_name(int i) 
        {
            string[] a;
            if (i == 0) 
            {
                a = g_name;
            }
            else 
            {
                a = y_name;
            }

            return a;
        }
        /// <summary>
        /// Uses the same selection rule as Get_g_name but returns the short forms; index k here is
        /// the same entry as index k in the matching long array.
        /// </summary>
        public string[] Get_g_name_short(int i)
        {
            string[] a;
            if (i == 0)
            {
                a = g_name2;
            }
            else
            {
                a = y_name2;
            }

            return a;
        }

        /// <summary>
        /// Each table has exactly twelve entries, and the last one is the catch-all. Adding,
        /// removing or reordering entries in one array shifts the meaning of saved indexes unless
        /// its three siblings change the same way.
        /// </summary>
        private string[] g_name = {
                                    "小学１年",
                                    "小学２年",
                                    "小学３年",
                                    "小学４年",
                                    "小学５年",
                                    "小学６年",
                                    "小学卒業",
                                    "中学１年",
                                    "中学２年",
                                    "中学３年",
                                    "中学卒業",
                                    "その他" };
        private string[] y_name = {
                                    "０歳児",
                                    "１歳児",
                                    "２歳児",
                                    "３歳児",
                                    "４歳児",
                                    "５歳児",
                                    "卒園・卒所",
                                    "年少",
                                    "年中",
                                    "年長",
                                    "卒園",
                                    "その他" };
        private string[] g_name2 = {
                                    "小１",
                                    "小２",
                                    "小３",
                                    "小４",
                                    "小５",
                                    "小６",
                                    "小卒",
                                    "中１",
                                    "中２",
                                    "中３",
                                    "中卒",
                                    "他" };
        private string[] y_name2 = {
                                    "０歳",
                                    "１歳",
                                    "２歳",
                                    "３歳",
                                    "４歳",
                                    "５歳",
                                    "卒園所",
                                    "年少",
                                    "年中",
                                    "年長",
                                    "卒園",
                                    "他" };
    }

}
