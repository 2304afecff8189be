/*
 * Stores the window position and size, two LPT in-use flags, several alarm and display options and
 * e-mail notification settings in the current user's registry under
 * Software\AssemblyCompany\AssemblyProduct, with both path parts taken from GetAssemblyInfo. Every
 * public static property reads the registry on each get and writes it on each set, so nothing is
 * cached between calls. Getters open the key read-only and create it if it is missing. Setters
 * only open the existing key for writing, so some getter must run first to create the key.
 * Integers are stored as DWORD values, flags as the strings True or False, and e-mail fields as
 * plain strings.
 */
using System;
using System.Reflection;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;

namespace SecuritySystem
{
    /// <summary>
    /// All members are static, so the class only groups the registry-backed properties and holds no
    /// per-instance state.
    /// </summary>
    class Settings
    {
        /// <summary>
        /// Holds whatever Location last read or wrote; the getter reloads it from the registry each
        /// time, so assigning it directly has no lasting effect.
        /// </summary>
        private static Point LocationValue;
        /// <summary>
        /// Window position stored as two integer values, Left and Top, that together make one
        /// Point.
        /// </summary>
        public static Point Location
        {
            get
            {
                // OpenSubKey without a writable flag gives a read-only handle, which is enough
                // here because the getter only reads.
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                // A null handle means the key does not exist yet, for example on the first run for
                // this user; CreateSubKey then makes it and returns a writable handle, so the
                // reads below never run against null.
                if (RegistryProperty == null)
                {
                    RegistryProperty = Registry.CurrentUser.CreateSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                }
                // SetValue with an int stores a DWORD, which GetValue returns as a boxed int, so
                // the (int) cast holds. A missing value falls back to 0, so a fresh key yields
                // Point(0, 0). A value of another registry type, such as a string, makes the cast
                // throw InvalidCastException.
                LocationValue = new Point((int)RegistryProperty.GetValue("Left", 0),
                                          (int)RegistryProperty.GetValue("Top", 0));
                return LocationValue;
            }
            set
            {
                LocationValue = value;
                // Passing true requests write access; unlike the getter, this path does not create
                // the key when it is absent.
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct, true);
                // X and Y are written as two separate values, so a reader between the two calls
                // can see a new Left paired with the old Top.
                RegistryProperty.SetValue("Left", LocationValue.X);
                RegistryProperty.SetValue("Top", LocationValue.Y);
            }
        }

        private static Size SizeValue;
        /// <summary>
        /// Window size stored as Width and Height DWORD values, read and written the same way as
        /// Location.
        /// </summary>
        public static Size Size
        {
            get
            {
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                if (RegistryProperty == null)
                {
                    RegistryProperty = Registry.CurrentUser.CreateSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                }
                // With neither value present this returns Size(0, 0), so a caller that applies it
                // to a window gets a zero-sized window unless it checks for that first.
                SizeValue = new Size((int)RegistryProperty.GetValue("Width", 0),
                                     (int)RegistryProperty.GetValue("Height", 0));
                return SizeValue;
            }
            set
            {
                SizeValue = value;
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct, true);
                // SetValue infers the registry type from the boxed int, so Width and Height stay
                // DWORDs and match the (int) casts in the getter.
                RegistryProperty.SetValue("Width", SizeValue.Width);
                RegistryProperty.SetValue("Height", SizeValue.Height);
            }
        }


        private static bool LPTOneIsInUseValue = false;
        /// <summary>
        /// Flags whether LPT one is in use, stored as text and defaulting to false when the value
        /// is absent.
        /// </summary>
        public static bool LPTOneIsInUse
        {
            get
            {
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                if (RegistryProperty == null)
                {
                    RegistryProperty = Registry.CurrentUser.CreateSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                }
                // The stored value must be a string: the (string) cast fails on a DWORD, and
                // Boolean.Parse accepts only True or False (case-insensitive, surrounding
                // whitespace allowed) and throws FormatException on anything else. The default
                // "False" makes an unset flag read as false.
                LPTOneIsInUseValue = Boolean.Parse((string)RegistryProperty.GetValue("LPTOneIsInUse", "False"));
                return LPTOneIsInUseValue;
            }
            set
            {
                LPTOneIsInUseValue = value;
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct, true);
                // bool.ToString produces "True" or "False", the exact text that Boolean.Parse in
                // the getter reads back.
                RegistryProperty.SetValue("LPTOneIsInUse", LPTOneIsInUseValue.ToString());
            }
        }

        private static bool LPTTwoIsInUseValue = false;
        /// <summary>
        /// Same string-backed pattern as LPTOneIsInUse, under its own value name and with the same
        /// false default.
        /// </summary>
        public static bool LPTTwoIsInUse
        {
            get
            {
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                if (RegistryProperty == null)
                {
                    RegistryProperty = Registry.CurrentUser.CreateSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                }
                LPTTwoIsInUseValue = Boolean.Parse((string)RegistryProperty.GetValue("LPTTwoIsInUse", "False"));
                return LPTTwoIsInUseValue;
            }
            set
            {
                LPTTwoIsInUseValue = value;
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct, true);
                RegistryProperty.SetValue("LPTTwoIsInUse", LPTTwoIsInUseValue.ToString());
            }
        }

        private static bool AlarmSoundOnValue = true;
        /// <summary>
        /// Defaults to true when unset, because the fallback passed to GetValue is "True"; changing
        /// the field initializer alone would not change what the getter returns.
        /// </summary>
        public static bool AlarmSoundOn
        {
            get
            {
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                if (RegistryProperty == null)
                {
                    RegistryProperty = Registry.CurrentUser.CreateSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                }
                // The default string passed to GetValue, not the field initializer, decides the
                // first-run value of this flag.
                AlarmSoundOnValue = Boolean.Parse((string)RegistryProperty.GetValue("AlarmSoundOn", "True"));
                return AlarmSoundOnValue;
            }
            set
            {
                AlarmSoundOnValue = value;
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct, true);
                RegistryProperty.SetValue("AlarmSoundOn", AlarmSoundOnValue.ToString());
            }
        }

        private static bool UseLogFileValue = true;
        /// <summary>
        /// String-backed flag with a true default, read and written the same way as the other
        /// flags.
        /// </summary>
        public static bool UseLogFile
        {
            get
            {
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                if (RegistryProperty == null)
                {
                    RegistryProperty = Registry.CurrentUser.CreateSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                }
                UseLogFileValue = Boolean.Parse((string)RegistryProperty.GetValue("UseLogFile", "True"));
                return UseLogFileValue;
            }
            set
            {
                UseLogFileValue = value;
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct, true);
                RegistryProperty.SetValue("UseLogFile", UseLogFileValue.ToString());
            }
        }

        private static bool AutomaticallyScrollToAlarmValue = true;
        /// <summary>
        /// String-backed flag defaulting to true; the value name matches the property name exactly.
        /// </summary>
        public static bool AutomaticallyScrollToAlarm
        {
            get
            {
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                if (RegistryProperty == null)
                {
                    RegistryProperty = Registry.CurrentUser.CreateSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                }
                AutomaticallyScrollToAlarmValue = Boolean.Parse((string)RegistryProperty.GetValue("AutomaticallyScrollToAlarm", "True"));
                return AutomaticallyScrollToAlarmValue;
            }
            set
            {
                AutomaticallyScrollToAlarmValue = value;
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct, true);
                RegistryProperty.SetValue("AutomaticallyScrollToAlarm", AutomaticallyScrollToAlarmValue.ToString());
            }
        }

        private static bool AlwaysOnTopValue = true;
        /// <summary>
        /// String-backed flag defaulting to true; each read reopens the key, so a change written
        /// elsewhere shows up on the next get.
        /// </summary>
        public static bool AlwaysOnTop
        {
            get
            {
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                if (RegistryProperty == null)
                {
                    RegistryProperty = Registry.CurrentUser.CreateSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                }
                AlwaysOnTopValue = Boolean.Parse((string)RegistryProperty.GetValue("AlwaysOnTop", "True"));
                return AlwaysOnTopValue;
            }
            set
            {
                AlwaysOnTopValue = value;
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct, true);
                RegistryProperty.SetValue("AlwaysOnTop", AlwaysOnTopValue.ToString());
            }
        }

        private static bool SendAlarmNotificationByEmailValue = false;
        /// <summary>
        /// Defaults to false, so e-mail notification stays off until something sets it to true.
        /// </summary>
        public static bool SendAlarmNotificationByEmail
        {
            get
            {
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                if (RegistryProperty == null)
                {
                    RegistryProperty = Registry.CurrentUser.CreateSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                }
                SendAlarmNotificationByEmailValue = Boolean.Parse((string)RegistryProperty.GetValue("SendAlarmNotificationByEmail", "False"));
                return SendAlarmNotificationByEmailValue;
            }
            set
            {
                SendAlarmNotificationByEmailValue = value;
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct, true);
                RegistryProperty.SetValue("SendAlarmNotificationByEmail", SendAlarmNotificationByEmailValue.ToString());
            }
        }

        private static string EmailFromValue;
        /// <summary>
        /// Sender address text; an absent value reads as an empty string, never null.
        /// </summary>
        public static string EmailFrom
        {
            get
            {
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                if (RegistryProperty == null)
                {
                    RegistryProperty = Registry.CurrentUser.CreateSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                }
                // A missing value returns the supplied empty string. A value stored with a
                // non-string registry type makes the cast throw.
                EmailFromValue = (string)RegistryProperty.GetValue("EmailFrom", "");
                return EmailFromValue;
            }
            set
            {
                EmailFromValue = value;
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct, true);
                // RegistryKey.SetValue throws ArgumentNullException for a null value, so callers
                // must pass an empty string rather than null to clear the address.
                RegistryProperty.SetValue("EmailFrom", EmailFromValue);
            }
        }

        private static string EmailToValue;
        /// <summary>
        /// Recipient address text, handled exactly like EmailFrom, with an empty-string default and
        /// no null allowed on set.
        /// </summary>
        public static string EmailTo
        {
            get
            {
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                if (RegistryProperty == null)
                {
                    RegistryProperty = Registry.CurrentUser.CreateSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                }
                EmailToValue = (string)RegistryProperty.GetValue("EmailTo", "");
                return EmailToValue;
            }
            set
            {
                EmailToValue = value;
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct, true);
                RegistryProperty.SetValue("EmailTo", EmailToValue);
            }
        }

        private static string EmailSMTPValue;
        /// <summary>
        /// SMTP server text, read and written like the other e-mail fields.
        /// </summary>
        public static string EmailSMTP
        {
            get
            {
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                if (RegistryProperty == null)
                {
                    RegistryProperty = Registry.CurrentUser.CreateSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct);
                }
                // No validation of the text happens here; whatever string is stored comes back
                // unchanged, empty when unset.
                EmailSMTPValue = (string)RegistryProperty.GetValue("EmailSMTP", "");
                return EmailSMTPValue;
            }
            set
            {
                EmailSMTPValue = value;
                RegistryKey RegistryProperty = Registry.CurrentUser.OpenSubKey("Software\\" + GetAssemblyInfo.AssemblyCompany + "\\" + GetAssemblyInfo.AssemblyProduct, true);
                // The string is written as a plain registry string value, which the (string) cast
                // in the getter expects.
                RegistryProperty.SetValue("EmailSMTP", EmailSMTPValue);
            }
        }
    }
}
