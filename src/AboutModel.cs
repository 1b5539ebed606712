/*
 * Exposes text about the executing assembly by reading its assembly-level attributes through
 * reflection. Nothing is cached, so each property get queries the attributes again. The title
 * falls back to the assembly's file name. The other text properties return an empty string when
 * their attribute is absent, and the version string is built from the assembly name.
 */
namespace iPressNG2016.Desktop {
    using System;
    using System.IO;
    using System.Reflection;

    public class AboutModel {

        #region Assembly Attribute Properties

        public string AssemblyTitle {
            get {
                // Only the first attribute is used. The title falls through to the file name both
                // when the attribute is missing and when its Title is an empty string.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if( attributes.Length > 0 ) {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if( titleAttribute.Title != "" ) {
                        return titleAttribute.Title;
                    }
                }

                // CodeBase is a URI string, and only its last path segment minus the extension is
                // kept, so a code base ending in /App.exe yields App.
                return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public string AssemblyVersion {
            get {
                return "Version " + Assembly.GetExecutingAssembly().GetName().Version?.ToString();
            }
        }

        public string AssemblyDescription {
            get {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if( attributes.Length == 0 ) {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyProduct {
            get {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if( attributes.Length == 0 ) {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright {
            get {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if( attributes.Length == 0 ) {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany {
            get {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if( attributes.Length == 0 ) {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion
    }
}
