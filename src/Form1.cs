/*
 * Holds the application title that the tests compare message box captions against.
 */
using System.Windows.Forms;

namespace SchoolContact
{
    // 代替：本体プログラムのメイン画面（このコードには含まれない）。ここで使われる題名だけを持つ。
    public class Form1 : Form
    {
        public static string app_title = "SchoolContact";
    }
}
