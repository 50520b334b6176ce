// Stand-in for the AxisVM application (a COM server that cannot run here): the application object that the plug-in creates with new.
using System;
using System.IO;
using Microsoft.Win32;
using AxisVM.Standin;

namespace AxisVM
{
    /// <summary>
    /// The application: loaded at once, with one model window (Models[1]). Dialogs answer Yes.
    /// </summary>
    public partial class AxisVMApplicationClass
    {
        /// <summary>GUID of the AxisVM type library, as CheckAPIVersion looks it up.</summary>
        public const string TypeLibGuid = "{0AA46C32-04EF-46E3-B0E4-D2DA28D0AB08}";

        public override ELongBoolean Loaded { get => StdTrue; }

        /// <summary>Answers with the Yes button (the first button offered if there is no Yes).</summary>
        public override EMessageDialogButton MessageDlg(string Caption, string Msg, EMessageDialogType DlgType, uint Buttons)
        {
            foreach (EMessageDialogButton b in Enum.GetValues(typeof(EMessageDialogButton)))
                if (b.ToString().IndexOf("yes", StringComparison.OrdinalIgnoreCase) >= 0 && (Buttons & Convert.ToUInt32(b)) != 0) return b;
            foreach (EMessageDialogButton b in Enum.GetValues(typeof(EMessageDialogButton)))
                if ((Buttons & Convert.ToUInt32(b)) != 0) return b;
            return EMessageDialogButton.mdlButtonYes;
        }

        public override int COMAxisVMStartFromGrasshopper(int Code) => 1;

        /// <summary>
        /// Registers the type library as an AxisVM install does: HKEY_CLASSES_ROOT\TypeLib\{guid}\
        /// &lt;major.minor in hex&gt;\0\win64, whose default value is the library's file. The version is
        /// Interop.AxisVM's (18.0 gives "12.0"). Returns the version key written.
        /// </summary>
        public static string Register(string filePath = null)
        {
            Version v = typeof(IAxisVMApplication).Assembly.GetName().Version;
            string version = v.Major.ToString("x") + "." + v.Minor.ToString("x");
            if (filePath == null) filePath = Path.Combine(Path.GetDirectoryName(typeof(AxisVMApplicationClass).Assembly.Location), "AxisVM.tlb");
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"TypeLib\" + TypeLibGuid + @"\" + version + @"\0\win64"))
                key.SetValue("", filePath);
            return version;
        }

        /// <summary>Removes what Register wrote.</summary>
        public static void Unregister()
        {
            Registry.ClassesRoot.DeleteSubKeyTree(@"TypeLib\" + TypeLibGuid, false);
        }
    }
}
