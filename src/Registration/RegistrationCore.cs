/*
 * Decides at startup whether a program may run by combining a registration check with a trial
 * timer, both kept as GUID-shaped strings under HKEY_CLASSES_ROOT\Interface. PassOrExit loops
 * until the state is Registered or the user picks Try or Exit in TryBuyForm, opening the order
 * page or RegForm in between. Key names come from StringToGuidString, which wraps Encoder's
 * 12-character digest of a text in GUID form. The start day is packed into a GUID by
 * DateToGuidString and read back by GuidStringToDate. GetSoftwareUseTimeInDays writes it on its
 * first call, so later calls count from that day.
 */
using System;
using System.Text;
using Microsoft.Win32;

namespace Registration
{
    public class RegistrationCore
    {
        /// <summary>
        /// Kept between loop passes and rebuilt only when null or disposed, so the days used and
        /// the state it shows are those from when it was built.
        /// </summary>
        private TryBuyForm tryBuyForm;
        private RegForm regForm;

        /// <summary>
        /// Seeds every registry key name through StringToGuidString, so it must be non-empty and
        /// use only characters with codes below 256.
        /// </summary>
        private string programName;
        private int trialPeriodInDays;
        /// <summary>
        /// Read by GetOrderInfo when the user chooses Buy.
        /// </summary>
        private string padURL;

        /// <summary>
        /// Computed by GetCurrentRegistrationState, where Registered takes precedence over trial
        /// expiry.
        /// </summary>
        public enum RegistrationStates 
        { 
            UnregisteredTrialNotExpired = 0,
            UnregisteredTrialExpired = 1,
            Registered = 2
        };

        /// <summary>
        /// Result of PassOrExit: Pass lets the caller continue, Exit tells it to stop.
        /// </summary>
        public enum SelectorStates 
        { 
            Pass = 0,
            Exit = 1
        };

        public RegistrationCore(string programName, int trialPeriodInDays, string padURL)
        {
            this.programName = programName;
            this.trialPeriodInDays = trialPeriodInDays;
            this.padURL = padURL;
        }

        /// <summary>
        /// Loads the PAD XML from padURL and returns the text of its first Application_Order_URL
        /// element. Any failure is swallowed and yields an empty string, which PassOrExit treats as
        /// no connection. That covers an unreachable URL, bad XML, or no such element, where xnl[0]
        /// is null.
        /// </summary>
        public string GetOrderInfo(string padURL)
        {
            string OrderInfoAddress = "";

            try
            {
                System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
                // A null resolver stops the load from fetching external DTDs or entities.
                xd.XmlResolver = null;
                xd.Load(padURL);

                System.Xml.XmlNodeList xnl = xd.GetElementsByTagName("Application_Order_URL");

                OrderInfoAddress = xnl[0].InnerText;
            }
            catch { }
            
            return OrderInfoAddress;
        }

        /// <summary>
        /// Exit, None (dialog closed without a button) and Try return at once. Buy and Register
        /// fall through to the next pass, so the state is read again. If the registry then shows
        /// Registered, that pass returns Pass.
        /// </summary>
        public SelectorStates PassOrExit()
        {
            while (true)
            {
                if (GetCurrentRegistrationState() == RegistrationStates.Registered)
                {
                    return SelectorStates.Pass;
                }
                else
                {
                    if (tryBuyForm == null || tryBuyForm.IsDisposed)
                    {
                        tryBuyForm = new TryBuyForm(programName, trialPeriodInDays, GetSoftwareUseTimeInDays(), GetCurrentRegistrationState());
                    }

                    tryBuyForm.Clear();
                    tryBuyForm.ShowDialog();

                    switch (tryBuyForm.Button)
                    {
                        case TryBuyForm.Buttons.Exit:
                            return SelectorStates.Exit;

                        case TryBuyForm.Buttons.None:
                            return SelectorStates.Exit;

                        case TryBuyForm.Buttons.Try:
                            return SelectorStates.Pass;

                        case TryBuyForm.Buttons.Buy:
                            string address = GetOrderInfo(padURL);
                            Uri orderUri;
                            // Only an absolute http or https address is passed to Process.Start.
                            // An empty result from GetOrderInfo or any other scheme shows the
                            // warning instead.
                            if (address != "" && Uri.TryCreate(address, UriKind.Absolute, out orderUri) && (orderUri.Scheme == Uri.UriSchemeHttp || orderUri.Scheme == Uri.UriSchemeHttps))
                            {
                                System.Diagnostics.Process.Start(address);
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Please check the Internet connection!", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            }
                            break;

                        case TryBuyForm.Buttons.Register:
                            if (regForm == null || regForm.IsDisposed)
                            {
                                regForm = new RegForm(programName);
                            }

                            regForm.Clear();
                            regForm.ShowDialog();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Registration is checked first, so a registered program never reaches
        /// IsTrialPeriodExpired and never gets the expired marker written.
        /// </summary>
        private RegistrationStates GetCurrentRegistrationState()
        {
            RegistrationStates state = RegistrationStates.UnregisteredTrialNotExpired;

            if (IsRegistered())
            {
                state = RegistrationStates.Registered;
            }
            else if (IsTrialPeriodExpired())
            {
                state = RegistrationStates.UnregisteredTrialExpired;
            }

            return state;
        }

        /// <summary>
        /// True only when the TypeLib subkey exists and its ClassID equals the GUID string derived
        /// from "Registered". A missing key or value gives false.
        /// </summary>
        private bool IsRegistered()
        {
            bool registered = false;

            RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"Interface\" + StringToGuidString(programName) + @"\TypeLib");

            if (key != null && (string)key.GetValue("ClassID") == StringToGuidString("Registered"))
            {
                registered = true;
            }

            return registered;
        }

        /// <summary>
        /// Expiry is sticky. The ProxyStubClsid32 marker is written only when it is absent and
        /// elapsed days have reached trialPeriodInDays. From then on its value alone makes this
        /// return true, even if the clock is set back. With a 30-day trial, day 29 returns false
        /// and writes nothing, while day 30 writes the marker and returns true.
        /// </summary>
        private bool IsTrialPeriodExpired()
        {
            bool expired = false;

            bool trialPeriodComplette = GetSoftwareUseTimeInDays() >= trialPeriodInDays;

            RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"Interface\" + StringToGuidString(programName) + @"\ProxyStubClsid32");

            if (key == null)
            {
                if (trialPeriodComplette)
                {
                    key = Registry.ClassesRoot.CreateSubKey(@"Interface\" + StringToGuidString(programName) + @"\ProxyStubClsid32");
                    key.SetValue("ClassID", StringToGuidString("Expired"));
                }
            }
            
            if (key != null && (string)key.GetValue("ClassID") == StringToGuidString("Expired"))
            {
                expired = true;
            }

            return expired;
        }

        /// <summary>
        /// Returns whole days since the stored start day. The first call finds no ProxyStubClsid
        /// key, stores today and returns 0. A clock set before the stored day gives a negative
        /// count, which stays below any trial period.
        /// </summary>
        private int GetSoftwareUseTimeInDays()
        {
            RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"Interface\" + StringToGuidString(programName) + @"\ProxyStubClsid");

            if (key == null)
            {
                key = Registry.ClassesRoot.CreateSubKey(@"Interface\" + StringToGuidString(programName) + @"\ProxyStubClsid");
                key.SetValue("ClassID", DateToGuidString(DateTime.Today));
            }

            DateTime StartDate = GuidStringToDate((string)key.GetValue("ClassID"));

            return DateTime.Today.Subtract(StartDate).Days;
        }

        /// <summary>
        /// Puts year + 14664 in the third group and day + 27 and month + 58 in the first two bytes
        /// of the fourth group. Every other part is constant. The result is upper case in braces,
        /// the layout GuidStringToDate parses. For example, day 5 becomes 32 (hex 20) and month 3
        /// becomes 61 (hex 3D).
        /// </summary>
        public static string DateToGuidString(DateTime dateTime)
        {
            Guid guid = new Guid(739765647, 20816, (short)(14664 + dateTime.Year), (byte)(dateTime.Day + 27), (byte)(dateTime.Month + 58), 23, 183, 82, 172, 16, 114);

            return "{" + guid.ToString().ToUpper() + "}";
        }

        /// <summary>
        /// Reads fixed offsets of the braced form: characters 15 to 18 are the third group, and 20
        /// to 21 and 22 to 23 are the first two bytes of the fourth group. Any other layout makes
        /// int.Parse or the DateTime constructor throw.
        /// </summary>
        public static DateTime GuidStringToDate(string dateString)
        {
            int year = int.Parse(dateString.Substring(15, 4), System.Globalization.NumberStyles.HexNumber) - 14664;
            int day = int.Parse(dateString.Substring(20, 2), System.Globalization.NumberStyles.HexNumber) - 27;
            int month = int.Parse(dateString.Substring(22, 2), System.Globalization.NumberStyles.HexNumber) - 58;

            return new DateTime(year, month, day);
        }

        /// <summary>
        /// Empty input gives an empty string. Otherwise the result is a constant first group
        /// followed by the 12 Encoder characters as hex bytes. Encoder emits only digits and ASCII
        /// letters (0x30 to 0x7A), so each byte prints as exactly two hex digits and the groups
        /// come out as 4, 4, 4 and 12 digits.
        /// </summary>
        public static string StringToGuidString(string theString)
        {
            string guidString = "";

            if (theString.Length > 0)
            {
                string encodedString = Encoder(theString);

                guidString = "{";

                guidString += "2C17ED8F";

                guidString += "-";

                guidString += ((byte)encodedString[0]).ToString("X");
                guidString += ((byte)encodedString[1]).ToString("X");

                guidString += "-";

                guidString += ((byte)encodedString[2]).ToString("X");
                guidString += ((byte)encodedString[3]).ToString("X");

                guidString += "-";

                guidString += ((byte)encodedString[4]).ToString("X");
                guidString += ((byte)encodedString[5]).ToString("X");

                guidString += "-";

                guidString += ((byte)encodedString[6]).ToString("X");
                guidString += ((byte)encodedString[7]).ToString("X");
                guidString += ((byte)encodedString[8]).ToString("X");
                guidString += ((byte)encodedString[9]).ToString("X");
                guidString += ((byte)encodedString[10]).ToString("X");
                guidString += ((byte)encodedString[11]).ToString("X");

                guidString += "}";
            }

            return guidString;
        }

        /// <summary>
        /// Folds the input into 12 ints and maps each to a digit or letter, giving 12 characters
        /// for non-empty input and an empty string otherwise. Each input character XORs every cell
        /// with its xor2 entry, with the xor1 entry chosen by the character code, and with the xor1
        /// entry chosen by position mod 256. Because rest is rebuilt on each call, equal inputs
        /// always give equal results.
        /// </summary>
        public static string Encoder(string str)
        {
            int[] xor1 = { 652458459, 301086568, 1071614496, 1490770533, 113814814, 884342742,
                           1303498779, 952126888, 1722654816, 2141810853, 764855134, 1535383062,
                           1184011171, 1603167208, 226211489, 996739417, 1415895454, 38939735,
                           1835051491, 106723881, 877251809, 1647779737, 2066935774, 689980055,
                           338608164, 757764201, 1528292129, 151336410, 1947448166, 1341020375,
                           989648484, 1760176412, 31848802, 802376730, 451004839, 1992060695,
                           1640688804, 263733085, 682889122, 1453417050, 1102045159, 495617368,
                           144245477, 914773405, 563401514, 2104457370, 1753085479, 376129760,
                           795285797, 1565813725, 1214441834, 608014043, 256642152, 1027170080,
                           1446326117, 69370398, 1865482154, 1259054363, 907682472, 1678210400,
                           301254681, 720410718, 369038827, 1139566755, 1558722792, 181767073,
                           952295001, 1371451038, 1020079147, 1790607075, 62279465, 832807393,
                           1603335321, 2022491358, 1671119467, 294163748, 1064691676, 1483847713,
                           106891994, 1903003750, 174676140, 945204068, 1715731996, 2134888033,
                           757932314, 406560423, 825716460, 1596244388, 219288669, 638444706,
                           1408972634, 1057600743, 1828128671, 99801061, 870328989, 518957098,
                           2060012954, 1708641063, 331685344, 750841381, 1521369309, 1169997418,
                           563569627, 212197736, 982725664, 1401881701, 24925982, 1821037738,
                           444082019, 863238056, 1633765984, 1282394093, 675966302, 324594411,
                           1095122339, 1514278376, 137322657, 1933434413, 1327006622, 975634731,
                           1746162659, 17835049, 788362977, 436991086, 1207519014, 1626675051,
                           249719332, 1020247260, 1439403297, 1088031406, 1858559334, 130231724,
                           900759652, 1671287580, 2090443617, 1739071726, 362116007, 781272044,
                           1551799972, 174844253, 1970956009, 242628399, 1013156327, 1783684255,
                           55356645, 825884573, 474512682, 893668719, 1664196647, 287240928,
                           706396965, 1476924893, 1125553002, 1544709039, 167753320, 938281248,
                           586909357, 2127965213, 1776593322, 399637603, 818793640, 1589321568,
                           1237949677, 631521886, 280149995, 1050677923, 1469833960, 92878241,
                           1888989997, 1282562206, 931190315, 1701718243, 1350346352, 743918561,
                           392546670, 1163074598, 1582230635, 205274916, 2001386672, 1394958881,
                           1043586990, 1814114918, 85787308, 856315236, 504943345, 2045999201,
                           1694627310, 317671591, 1088199519, 1507355556, 1155983665, 1926511593,
                           198183983, 968711911, 1739239839, 10912229, 1807023985, 430068266,
                           849224303, 1619752231, 242796512, 661952549, 310580658, 1081108586,
                           1500264623, 123308904, 893836832, 542464941, 961620978, 1732148906,
                           355193187, 774349224, 1544877152, 1193505261, 1612661298, 235705579,
                           1006233507, 1425389544, 48433825, 1844545581, 116217971, 886745899,
                           1657273827, 1305901936, 699474145, 348102254, 1118630182, 1537786219,
                           160830500, 1956942256, 1350514465, 999142574, 1769670502, 41342892,
                           811870820, 460498929, 2001554785, 1650182894, 273227175, 2069338931,
                           1462911140, 1111539249, 1882067177, 153739567, 924267495, 572895604,
                           2113951460, 1762579569, 385623850, 804779887, 1575307815, 1223935924,
                           617508133, 266136242, 1036664170, 1807192098 };

            int[] xor2 = { 1461911051, 1881067088, 504111369, 152739478, 1693795334, 1342423443,
                           2112951371, 384623761, 1155151689, 803779798, 1574307726, 1993463763 };

            int[,] rest = {
                           {220691737, 1761747593, 1410375702, 33419983, 452576020, 1223103948,
                            871732057, 265304266, 2061416022, 684460303, 333088412, 1874144268}
                          };


            string resultString = "";
            StringBuilder sb = new StringBuilder();

            if (str.Length > 0)
            {
                for (int i = 0; i < str.Length; i++)
                {
                    for (int j = 0; j < 12; j++)
                    {
                        rest[0, j] ^= xor2[j];
                        // Convert.ToByte throws OverflowException for a character code above 255.
                        rest[0, j] ^= xor1[Convert.ToByte(str[i])];
                        rest[0, j] ^= xor1[i % 256];
                    }
                }

                // Every table value is below 2^31, so XOR never sets the sign bit and each
                // remainder here is 0 to 2. Remainder 0 gives a digit, 1 an upper-case letter and
                // 2 a lower-case letter; for example, 7 % 3 = 1 and 7 % 26 + 65 = 72 gives 'H'.
                for (int i = 0; i < 12; i++)
                {
                    switch (rest[0, i] % 3)
                    {
                        case 0:
                            sb.Append(Convert.ToChar((rest[0, i] % 10) + 48));
                            break;
                        case 1:
                            sb.Append(Convert.ToChar((rest[0, i] % 26) + 65));
                            break;
                        case 2:
                            sb.Append(Convert.ToChar((rest[0, i] % 26) + 97));
                            break;
                    }
                }
            }

            resultString = sb.ToString();

            return resultString;
        }
    }
}
