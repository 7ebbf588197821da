/*
 * Builds the calibration form from the command line, giving it either a loaded image or a camera
 * that replays an image, and shows it modally.
 */
using System;
using System.Windows.Forms;

using JczImageLib;

namespace TelteLor
{
    static class Program
    {
        // TelteLor.exe IMAGE：静态图像；TelteLor.exe --camera IMAGE：以该图片充当相机实时取像
        [STAThread]
        static void Main(string[] args)
        {
            CreateForm(args).ShowDialog();
        }

        internal static UserSetCali CreateForm(string[] args)
        {
            UserSetCali form = new UserSetCali();
            // Needs at least one argument, and two when the first is --camera.
            if (args[0] == "--camera")
                form.QilCamera = new QilCamera(args[1]);
            else
                form.Image = QilDll.QIL_LoadImage(args[0]);
            return form;
        }
    }
}
