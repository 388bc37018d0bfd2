/*
 * Turns raw integer codes and file paths into display values for WPF data bindings. Each converter
 * class implements IValueConverter, casts the bound value, and picks a result with a switch or a
 * range test. Most converters return text looked up by key through
 * Application.Current.FindResource, so the wording comes from the application's resource
 * dictionaries rather than from this code. The key-display converter builds literal text and reads
 * the device description to decide on alternative labels. Every ConvertBack throws, so a binding
 * that writes back to its source through any of these converters fails.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace MobileDeployment
{  
    /// <summary>
    /// Maps a network type code to text. Code 1 selects the STR_Ad_Hoc resource, and every other
    /// integer selects STR_AccessPoint, including 0, negatives and unknown codes, so an unexpected
    /// value still shows as access point instead of failing.
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    public class NetworkTypeConverter : IValueConverter
    {
        #region Converter
        /// <summary>
        /// Get the network type display string
        /// </summary>
        /// <param name="value">raw network type</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>network type display string</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be a boxed int. Unboxing null throws NullReferenceException,
            // and a boxed long or a string throws InvalidCastException before any resource lookup
            // happens.
            int networkType = (int)value;
            switch (networkType)
            {
                case 1:
                    // FindResource throws ResourceReferenceKeyNotFoundException when no dictionary
                    // holds the key. The cast to string throws if the resource under that key is
                    // some other type, so every key used here must be a string resource.
                    return (string)System.Windows.Application.Current.FindResource("STR_Ad_Hoc");
                default:
                    return (string)System.Windows.Application.Current.FindResource("STR_AccessPoint");                    
            }
        }

        /// <summary>
        /// None
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Reverse conversion is not supported. The exception message itself comes from the
            // MSG_NoImplemented resource, so if that key is missing the lookup throws first and a
            // different exception surfaces.
            throw new NotImplementedException((string)System.Windows.Application.Current.FindResource("MSG_NoImplemented"));
        }
        #endregion
    }

    /// <summary>
    /// Maps a security code to one of seven resource strings. Codes 1, 3, 4, 6, 7 and 8 have their
    /// own entries. Code 0, the unlisted 2 and 5, and every other value fall through to STR_Open.
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    public class CESecurityTypeConverter : IValueConverter
    {
        #region Converter
        /// <summary>
        /// ge the security type display string
        /// </summary>
        /// <param name="value">raw security code</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>security code diaplay string</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int securityType = (int)value;
            switch (securityType)
            {
                // WMAuthenticationConverter also uses STR_Shared for code 1, but the two
                // converters disagree on other codes.
                case 1:
                    return (string)System.Windows.Application.Current.FindResource("STR_Shared");
                case 3:
                    return (string)System.Windows.Application.Current.FindResource("STR_WPAEnterprise");
                case 4:
                    return (string)System.Windows.Application.Current.FindResource("STR_WPAPersonal");
                case 6:
                    return (string)System.Windows.Application.Current.FindResource("STR_WPA2Enterprise");
                case 7:
                    return (string)System.Windows.Application.Current.FindResource("STR_WPA2Personal");
                // WMAuthenticationConverter has no case for 8, so the same value 8 reads as
                // STR_802_1x here and as STR_Open there.
                case 8:
                   return (string)System.Windows.Application.Current.FindResource("STR_802_1x");
                // Listing case 0 beside default changes nothing; 0 behaves like any unmatched
                // code. For example, 5 or -1 also yields the STR_Open text.
                case 0:
                default:
                    return (string)System.Windows.Application.Current.FindResource("STR_Open");
            }
        }

        /// <summary>
        /// None
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException((string)System.Windows.Application.Current.FindResource("MSG_NoImplemented"));
        }
        #endregion
    }

    /// <summary>
    /// Maps an encryption code to text: 1 gives STR_None, 4 gives STR_TKIP, 6 gives STR_AES, and
    /// everything else gives STR_WEP. This class has no ValueConversion attribute. That attribute
    /// is only descriptive metadata and does not change how a binding calls Convert.
    /// </summary>
    public class CEEncryptionTypeConverter : IValueConverter
    {
        #region Converter
        /// <summary>
        /// Get the encryption type string
        /// </summary>
        /// <param name="value">raw encryption type</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>encryption type string</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int encryptionType = (int)value;
            switch (encryptionType)
            {
                // Code 1 shows STR_None here, whereas WMEncryptionTypeConverter shows STR_Disable
                // for the same code.
                case 1:
                    return (string)System.Windows.Application.Current.FindResource("STR_None"); ;
                case 4:
                    return (string)System.Windows.Application.Current.FindResource("STR_TKIP"); ;                    
                case 6:                   
                    return (string)System.Windows.Application.Current.FindResource("STR_AES");;
                // These labels share the default branch, so any code outside 1, 4 and 6, such as 2
                // or 99, displays as WEP.
                case 0:
                case 2:
                case 3:
                case 5:
                default:
                    return (string)System.Windows.Application.Current.FindResource("STR_WEP");                    
            }
        }
        
        /// <summary>
        /// None
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException((string)System.Windows.Application.Current.FindResource("MSG_NoImplemented"));
        }
        #endregion
    }

    /// <summary>
    /// Uses the same code layout as CEEncryptionTypeConverter: 4 gives TKIP, 6 gives AES, and all
    /// remaining values fall to WEP. The only difference is that 1 shows STR_Disable.
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    public class WMEncryptionTypeConverter : IValueConverter
    {
        #region Converter

        /// <summary>
        /// Get the encryption type string
        /// </summary>
        /// <param name="value">raw encryption type</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>encryption type string</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int encryptionType = (int)value;
            switch (encryptionType)
            {
                case 1:
                    return (string)System.Windows.Application.Current.FindResource("STR_Disable"); ;
                case 4:
                    return (string)System.Windows.Application.Current.FindResource("STR_TKIP");
                case 6:
                    return (string)System.Windows.Application.Current.FindResource("STR_AES");                    
                // Example: a bound value of 3 matches no specific case above and returns the
                // STR_WEP text, as 0, 2, 5 and 42 would.
                case 0:
                case 2:
                case 3:
                case 5:
                default:
                    return (string)System.Windows.Application.Current.FindResource("STR_WEP"); ;
            }
        }
        
        /// <summary>
        /// None
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException((string)System.Windows.Application.Current.FindResource("MSG_NoImplemented"));
        }
        #endregion
    }

    /// <summary>
    /// A three-way mapping: 1 gives STR_WPA, 2 gives STR_WPA2, and 0 or any other value gives
    /// STR_None.
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    public class SummitWPATypeConverter : IValueConverter
    {
        #region Converter
        /// <summary>
        /// Get the Summit WPA type string
        /// </summary>
        /// <param name="value">raw Summit WPA type</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>encryption type string</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int encryptionType = (int)value;
            switch (encryptionType)
            {
                case 1:
                    return (string)System.Windows.Application.Current.FindResource("STR_WPA");                    
                case 2:
                    return (string)System.Windows.Application.Current.FindResource("STR_WPA2"); ;
                // Negative or large codes land here as well, so an unrecognised WPA code shows
                // STR_None rather than throwing.
                case 0:
                default:
                    return (string)System.Windows.Application.Current.FindResource("STR_None"); ;
            }
        }
        
        /// <summary>
        /// None
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException((string)System.Windows.Application.Current.FindResource("MSG_NoImplemented"));
        }
        #endregion
    }

    /// <summary>
    /// Codes 1 to 4 map, in order, to the TKIP, AES_CCMP, WEP and CKIP resources, and 0 or any
    /// other value shows STR_None. WEP is code 3 here, while the CE and WM encryption converters
    /// use WEP as their fallback. The same integer therefore reads differently depending on which
    /// converter a binding names.
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    public class SummitEncryptionConverter : IValueConverter
    {
        #region Converter
        /// <summary>
        /// Get the Summit encryption type string
        /// </summary>
        /// <param name="value">raw Summit encryption type</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>encryption type string</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int encryptionType = (int)value;
            switch (encryptionType)
            {
                case 1:
                    return (string)System.Windows.Application.Current.FindResource("STR_TKIP");
                // The AES_CCMP key is distinct from the STR_AES key used by the CE and WM
                // encryption converters, so the two resources can carry different wording.
                case 2:
                    return (string)System.Windows.Application.Current.FindResource("STR_AES_CCMP");
                case 3:
                    return (string)System.Windows.Application.Current.FindResource("STR_WEP"); ;
                case 4:
                    return (string)System.Windows.Application.Current.FindResource("STR_CKIP"); ;
                case 0:
                default:
                    return (string)System.Windows.Application.Current.FindResource("STR_None"); ;
            }
        }
        
        /// <summary>
        /// None
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException((string)System.Windows.Application.Current.FindResource("MSG_NoImplemented"));
        }
        #endregion
    }

    /// <summary>
    /// Codes 1 through 8 each select one authentication resource: LEAP, EAP_FAST, PEAP_MSCHAP,
    /// PEAP_GTC, EAP_TLS, EAP_TTLS, PEAP_TLS and PSK, in that order. Code 0, negatives and anything
    /// above 8 select STR_None.
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    public class SummitAuthenticationConverter : IValueConverter
    {
        #region Converter

        /// <summary>
        /// Get the Summit Authentication type string
        /// </summary>
        /// <param name="value">raw Summit Authentication type</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>Summit Authentication type string</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int encryptionType = (int)value;
            switch (encryptionType)
            {
                case 1:
                    return (string)System.Windows.Application.Current.FindResource("STR_LEAP");
                case 2:
                    return (string)System.Windows.Application.Current.FindResource("STR_EAP_FAST");
                case 3:
                    return (string)System.Windows.Application.Current.FindResource("STR_PEAP_MSCHAP"); 
                case 4:
                    return (string)System.Windows.Application.Current.FindResource("STR_PEAP_GTC"); 
                case 5:
                    return (string)System.Windows.Application.Current.FindResource("STR_EAP_TLS"); 
                case 6:
                    return (string)System.Windows.Application.Current.FindResource("STR_EAP_TTLS"); 
                case 7:
                    return (string)System.Windows.Application.Current.FindResource("STR_PEAP_TLS");
                case 8:
                    return (string)System.Windows.Application.Current.FindResource("STR_PSK");
                // Example: 9 is one past the highest handled code and shows the STR_None text,
                // just like 0.
                case 0:
                default:
                    return (string)System.Windows.Application.Current.FindResource("STR_None");
            }
        }

        /// <summary>
        /// None
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException((string)System.Windows.Application.Current.FindResource("MSG_NoImplemented"));
        }
        #endregion
    }

    /// <summary>
    /// Shares the code numbers 1, 3, 4, 6 and 7 with CESecurityTypeConverter but uses different
    /// resource keys for most of them. All other values, including 8, show STR_Open.
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    public class WMAuthenticationConverter : IValueConverter
    {
        #region Converter
        /// <summary>
        /// get the authentication type string
        /// </summary>
        /// <param name="value">raw authentication type</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>authentication type string</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int authenticationType = (int)value;
            switch (authenticationType)
            {
                case 1:
                    return (string)System.Windows.Application.Current.FindResource("STR_Shared");
                // Codes 3 and 4 show STR_WPA and STR_WPA_PSK here, where CESecurityTypeConverter
                // uses STR_WPAEnterprise and STR_WPAPersonal for the same numbers.
                case 3:
                    return (string)System.Windows.Application.Current.FindResource("STR_WPA");
                case 4:
                    return (string)System.Windows.Application.Current.FindResource("STR_WPA_PSK");                    
                case 6:
                    return (string)System.Windows.Application.Current.FindResource("STR_WPA2");
                case 7:
                    return (string)System.Windows.Application.Current.FindResource("STR_WPA2_PSK");
                case 0:
                default:
                    return (string)System.Windows.Application.Current.FindResource("STR_Open");
            }
        }
        
        /// <summary>
        /// None
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException((string)System.Windows.Application.Current.FindResource("MSG_NoImplemented"));
        }
        #endregion
    }

    /// <summary>
    /// Chooses an image source for a file path. A path naming an existing file is passed through as
    /// the same string. Null, or a path with no file behind it, yields a new BitmapImage built from
    /// the Image/Null.bmp resource packed into the application. The result is therefore either a
    /// string or a BitmapImage, and the target property has to accept either.
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class SourceConverter : IValueConverter
    {
        #region Converter
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null gets the placeholder directly. File.Exists returns false for null anyway, so
            // this early return gives the same result while skipping the cast and the existence
            // check.
            if (value == null)
                return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Image/Null.bmp"));
            // A non-string value, such as a Uri or a boxed int, throws InvalidCastException here.
            string path = (string)value;
            // File.Exists returns false rather than throwing for empty, malformed or inaccessible
            // paths, so all of those show the placeholder. Each placeholder return builds a fresh
            // BitmapImage, so the bitmap is loaded once per converted item.
            if (System.IO.File.Exists(path))
                return path;
            else
                return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Image/Null.bmp"));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The pack URI placeholder cannot be mapped back to a path, and this method throws in
            // any case.
            throw new NotImplementedException((string)System.Windows.Application.Current.FindResource("MSG_NoImplemented"));
        }
        #endregion
    }

    /// <summary>
    /// Produces a readable key description from an encoded key value. The thousands part of the
    /// value selects a prefix of &lt;S&gt;, &lt;C&gt; and &lt;A&gt; tags, and the remainder selects
    /// a key name from a fixed table. On one keypad type, many names are replaced by bracketed text
    /// that also lists a &lt;B&gt; alternative.
    /// </summary>
    public class DisplayConverter : IValueConverter
    {
        #region Converter
        /// <summary>
        /// Works in two stages that share ret. First, the range tests split raw into prefix tags in
        /// ret and a remainder in temp. Then the switch appends the key name for temp. Example: raw
        /// 3065 lies between 3000 and 4000, so ret becomes "&lt;S&gt; &lt;C&gt; " and temp becomes
        /// 65. Case 65 appends "A", giving "&lt;S&gt; &lt;C&gt; A".
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Like the other converters, this needs a boxed int; null or any other type throws
            // before the device description is read.
            int raw = (int)value;
            // The device description is read on every conversion, so the keypad check reflects
            // whatever Description GetDescribe returns at the time the binding evaluates.
            Global global = Global.getInstance();
            Description descr = global.GetDescribe();
            // Only the CK40_WM keypad type turns on the bracketed alternative labels below; every
            // other keypad type gets the plain names.
            bool isWR20 = descr.KeypadType == (int)SP.DeviceType.CK40_WM ? true : false;
            // Every path through the band tests below assigns temp, because the final else catches
            // all values the bands skip.
            int temp = 0;
            string ret = string.Empty;
            // The prefix works like flags in the thousands: 1000 adds <S>, 2000 adds <C> and 4000
            // adds <A>. The sums 3000, 5000, 6000 and 7000 add the matching combinations, always
            // in the order <S> <C> <A>. This top band has no upper bound, so 9065 is read as all
            // three tags plus remainder 2065, which matches no case.
            if (raw > 7000)
            {
                ret += "<S> <C> <A> ";
                // Subtracting the band base leaves the key code. For example, 7013 gives temp 13
                // and the final text "<S> <C> <A> Enter".
                temp = raw - 7000;
            }
            else if (raw > 6000 && raw < 7000)
            {
                // The 6000 band, e.g. 6046, gives "<C> <A> Delete".
                ret += "<C> <A> ";
                temp = raw - 6000;
            }
            else if (raw > 5000 && raw < 6000)
            {
                ret += "<S> <A> ";
                temp = raw - 5000;
            }
            else if (raw > 4000 && raw < 5000)
            {
                // The 4000 band holds <A> alone, e.g. 4032 gives "<A> Space bar".
                ret += "<A> ";
                temp = raw - 4000;
            }
            else if (raw > 3000 && raw < 4000)
            {
                // The 3000 band combines the 1000 and 2000 tags, e.g. 3036 gives "<S> <C> Home".
                ret += "<S> <C> ";
                temp = raw - 3000;
            }
            else if (raw > 2000 && raw < 3000)
            {
                ret += "<C> ";
                temp = raw - 2000;
            }
            else if (raw > 1000 && raw < 2000)
            {
                // The 1000 band, e.g. 1009 on a keypad other than CK40_WM, gives "<S> Tab".
                ret += "<S> ";
                temp = raw - 1000;
            }
            else
            {
                // Reached for raw up to 1000 and also for exactly 2000, 3000, 4000, 5000, 6000 and
                // 7000, because every band test uses strict comparisons on both sides. Those exact
                // multiples and any value above 1000 that reaches here go to the default case.
                // Values up to 1000, including 0 and negatives, are used unchanged as the key
                // code.
                temp = raw;
            }
            // Every case appends to ret, so the prefix from the band test is kept; only the
            // default case assigns instead of appending.
            switch (temp)
            {
                case 8:
                    ret += "Backspace";
                    break;
                // On the CK40_WM keypad, cases like this one append bracketed text naming both the
                // key and a <B> alternative. For example, 9 becomes "[Tab or <B> Space Bar]"
                // instead of "Tab".
                case 9:
                    if (isWR20)
                        ret += "[Tab or <B> Space Bar]";
                    else
                        ret += "Tab";
                    break;
                case 13:
                    ret += "Enter";
                    break;
                case 27:
                    ret += "Esc";
                    break;
                case 32:
                    ret += "Space bar";
                    break;
                case 33:
                    if (isWR20)
                        ret += "[Page Up or <B> .]";
                    else
                        ret += "Page Up";
                    break;
                case 34:
                    if (isWR20)
                        ret += "[Page Down or <B> *]";
                    else
                        ret += "Page Down";
                    break;
                case 35:
                    if (isWR20)
                        ret += "[End or <B> Backspace]";
                    else
                        ret += "End";
                    break;
                case 36:
                    ret += "Home";
                    break;
                case 37:
                    ret += "Left Arrow";
                    break;
                case 38:
                    ret += "Up Arrow";
                    break;
                case 39:
                    ret += "Right Arrow";
                    break;
                case 40:
                    ret += "Down Arrow";
                    break;
                case 44:
                    ret += "Print Screen";
                    break;
                case 45:
                    ret += "Insert";
                    break;
                case 46:
                    ret += "Delete";
                    break;
                // Codes 48 to 57 map to the digit characters 0 to 9 in order, so digit d is code
                // 48 + d.
                case 48:
                    ret += "0";
                    break;
                case 49:
                    ret += "1";
                    break;
                case 50:
                    ret += "2";
                    break;
                case 51:
                    ret += "3";
                    break;
                case 52:
                    ret += "4";
                    break;
                case 53:
                    ret += "5";
                    break;
                case 54:
                    ret += "6";
                    break;
                case 55:
                    ret += "7";
                    break;
                case 56:
                    ret += "8";
                    break;
                case 57:
                    ret += "9";
                    break;
                // Codes 65 to 90 map to the letters A to Z in order, so the nth letter of the
                // alphabet is code 64 + n, e.g. 77 is M.
                case 65:
                    ret += "A";
                    break;
                case 66:
                    ret += "B";
                    break;
                case 67:
                    ret += "C";
                    break;
                case 68:
                    ret += "D";
                    break;
                case 69:
                    ret += "E";
                    break;
                case 70:
                    ret += "F";
                    break;
                case 71:
                    ret += "G";
                    break;
                case 72:
                    ret += "H";
                    break;
                case 73:
                    ret += "I";
                    break;
                case 74:
                    ret += "J";
                    break;
                case 75:
                    ret += "K";
                    break;
                case 76:
                    ret += "L";
                    break;
                case 77:
                    ret += "M";
                    break;
                case 78:
                    ret += "N";
                    break;
                case 79:
                    ret += "O";
                    break;
                case 80:
                    ret += "P";
                    break;
                case 81:
                    ret += "Q";
                    break;
                case 82:
                    ret += "R";
                    break;
                case 83:
                    ret += "S";
                    break;
                case 84:
                    ret += "T";
                    break;
                case 85:
                    ret += "U";
                    break;
                case 86:
                    ret += "V";
                    break;
                case 87:
                    ret += "W";
                    break;
                case 88:
                    ret += "X";
                    break;
                case 89:
                    ret += "Y";
                    break;
                case 90:
                    ret += "Z";
                    break;
                // From 106 to 126, most keys have CK40_WM alternatives. Only 108, 110 and 111
                // always show their plain names.
                case 106:
                    if (isWR20)
                        ret += "[Asterisk or <B><U>]";
                    else
                        ret += "Asterisk";
                    break;
                case 107:
                    if (isWR20)
                        ret += "[Add or <B> S]";
                    else
                        ret += "Add";
                    break;
                case 108:
                    ret += "Separator";
                    break;
                case 109:
                    if (isWR20)
                        ret += "[Subtract or <B> T]";
                    else
                        ret += "Subtract";
                    break;
                case 110:
                    ret += "Decimal";
                    break;
                case 111:
                    ret += "Divide";
                    break;
                case 112:
                    if (isWR20)
                        ret += "[F1 or <B> 1]";
                    else
                        ret += "F1";
                    break;
                case 113:
                    if (isWR20)
                        ret += "[F2 or <B> 2]";
                    else
                        ret += "F2";
                    break;
                case 114:
                    if (isWR20)
                        ret += "[F3 or <B> 3]";
                    else
                        ret += "F3";
                    break;
                case 115:
                    if (isWR20)
                        ret += "[F4 or <B> 4]";
                    else
                        ret += "F4";
                    break;
                case 116:
                    if (isWR20)
                        ret += "[F5 or <B> 5]";
                    else
                        ret += "F5";
                    break;
                case 117:
                    if (isWR20)
                        ret += "[F6 or <B> 6]";
                    else
                        ret += "F6";
                    break;
                case 118:
                    if (isWR20)
                        ret += "[F7 or <B> 7]";
                    else
                        ret += "F7";
                    break;
                case 119:
                    if (isWR20)
                        ret += "[F8 or <B> 8]";
                    else
                        ret += "F8";
                    break;
                case 120:
                    if (isWR20)
                        ret += "[F9 or <B> 9]";
                    else
                        ret += "F9";
                    break;
                case 121:
                    if (isWR20)
                        ret += "[F10 or <B> 0]";
                    else
                        ret += "F10";
                    break;
                case 122:
                    if (isWR20)
                        ret += "[F11 or <B> L]";
                    else
                        ret += "F11";
                    break;
                case 123:
                    if (isWR20)
                        ret += "[F12 or <B> K]";
                    else
                        ret += "F12";
                    break;
                case 124:
                    if (isWR20)
                        ret += "[F13 or <B> O]";
                    else
                        ret += "F13";
                    break;
                // Codes 125 and 126 list three choices in the CK40_WM text: the function key, a
                // colour name and a <B> alternative.
                case 125:
                    if (isWR20)
                        ret += "[F14 or Green or <B> P]";
                    else
                        ret += "F14";
                    break;
                case 126:
                    if (isWR20)
                        ret += "[F15 or Red or <B> Q]";
                    else
                        ret += "F15";
                    break;
                // Codes 127 to 135 give F16 to F24 and have no keypad-specific variant.
                case 127:
                    ret += "F16";
                    break;
                case 128:
                    ret += "F17";
                    break;
                case 129:
                    ret += "F18";
                    break;
                case 130:
                    ret += "F19";
                    break;
                case 131:
                    ret += "F20";
                    break;
                case 132:
                    ret += "F21";
                    break;
                case 133:
                    ret += "F22";
                    break;
                case 134:
                    ret += "F23";
                    break;
                case 135:
                    ret += "F24";
                    break;
                // Codes 186 to 192 and 219 to 222 are punctuation keys. On CK40_WM, each one is
                // shown with a <B> letter alternative.
                case 186:
                    if (isWR20)
                        ret += "[Semicolon or <B> R]";
                    else
                        ret += "Semicolon";
                    break;
                case 187:
                    if (isWR20)
                        ret += "[Equals or <B> W]";
                    else
                        ret += "Equals";
                    break;
                case 188:
                    if (isWR20)
                        ret += "[Comma or <B> A]";
                    else
                        ret += "Comma";
                    break;
                case 189:
                    if (isWR20)
                        ret += "[Hyphen or <B> N]";
                    else
                        ret += "Hyphen";
                    break;
                case 190:
                    if (isWR20)
                        ret += "[Period or <B> B]";
                    else
                        ret += "Period";
                    break;
                case 191:
                    if (isWR20)
                        ret += "[Slash or <B> V]";
                    else
                        ret += "Slash";
                    break;
                case 192:
                    if (isWR20)
                        ret += "[Back Quote or <B> J]";
                    else
                        ret += "Back Quote";
                    break;
                case 219:
                    if (isWR20)
                        ret += "[Left Bracket or <B> E]";
                    else
                        ret += "Left Bracket";
                    break;
                case 220:
                    if (isWR20)
                        ret += "[Back Slash or <B> G]";
                    else
                        ret += "Back Slash";
                    break;
                case 221:
                    if (isWR20)
                        ret += "[Right Bracket or <B> F]";
                    else
                        ret += "Right Bracket";
                    break;
                case 222:
                    if (isWR20)
                        ret += "[Apostrophe or <B> C]";
                    else
                        ret += "Apostrophe";
                    break;
                // Any code without a case lands here, such as 1, 47, 200, or a remainder left by a
                // value above 7000.
                default:
                    {
                        // Plain assignment discards any prefix already in ret, so 1001 shows only
                        // the STR_Undefined text without "<S> ". Unlike the literal key names,
                        // this text comes from application resources and throws if the key is
                        // missing.
                        ret = (string)System.Windows.Application.Current.FindResource("STR_Undefined");
                    }
                    break;
            }

            // The tags and key names are literals and are not looked up in resources, so only the
            // undefined text follows the application's resource dictionaries.
            return ret;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Key descriptions cannot be parsed back into codes here; a two-way binding on this
            // converter throws whenever the target pushes a value back.
            throw new NotImplementedException((string)System.Windows.Application.Current.FindResource("MSG_NoImplemented"));
        }
        #endregion
    }
}
