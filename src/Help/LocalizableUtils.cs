using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Exchanger.Help
{
    internal static class LocalizableUtils
    {
        /// <summary>
        /// The user's choice is kept as the culture name in this file of the user's isolated
        /// storage, beside the entries of Security.Storage.
        /// </summary>
        private const string CULTURE_FILE = "Culture";

        public static CultureInfo LoadCulture()
        {
            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForDomain())
            {
                if (!storage.FileExists(CULTURE_FILE))
                    return Thread.CurrentThread.CurrentUICulture;

                using (StreamReader reader = new StreamReader(new IsolatedStorageFileStream(CULTURE_FILE, FileMode.Open, storage)))
                    return new CultureInfo(reader.ReadToEnd());
            }
        }

        public static void SaveCulture(CultureInfo culture)
        {
            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForDomain())
            using (StreamWriter writer = new StreamWriter(new IsolatedStorageFileStream(CULTURE_FILE, FileMode.Create, storage)))
                writer.Write(culture.Name);
        }

        /// <summary>
        /// Re-applies the form's resources in the current UI culture. The designer names each
        /// resource after the field that holds the control or component, so every field is
        /// visited: nested controls, menu and context menu items, grid and list columns alike.
        /// </summary>
        public static void TranslateFormTo(Form form)
        {
            ComponentResourceManager resources = new ComponentResourceManager(form.GetType());
            resources.ApplyResources(form, "$this");

            foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                IComponent component = field.GetValue(form) as IComponent;
                if (component != null)
                    resources.ApplyResources(component, field.Name);
            }
        }
    }
}
