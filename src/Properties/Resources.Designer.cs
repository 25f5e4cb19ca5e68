namespace Telbetor.Applications.PAT10Update.Properties {
    using System;
    
    
    /// <summary>
    ///   Klasa zasobu fortectowego do wyszukiwania zlokalizowanych ci¹gów itd.
    /// </summary>
    // Ta klasa zosta³a wygenerowana automatycznie za pomoc¹ narzêdzia StronglyTypedResourceBuilder
    // klasy za pomoc¹ narzêdzia takiego jak ResGen lub Visual Studio.
    // Aby dodaæ lub usun¹æ element członkowski, nale¿y edytowaæ plik ResX, a nastêpnie ponownie uruchomiæ narzêdzie ResGen
    // z opcj¹ /str lub ponownie utworzyæ projekt programu VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystêpowanie klasy ResourceManager u¿ywane przez tê klasê.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Telbetor.Applications.PAT10Update.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przeci¹¿a w³aœciwoœæ CurrentUICulture bie¿¹cego w¹tku we wszystkich
        ///   wyszukiwaniach zasobów przy u¿yciu tej klasy wyszukuj¹cej zasoby.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string bExit_en {
            get {
                return ResourceManager.GetString("bExit_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string bExit_pl {
            get {
                return ResourceManager.GetString("bExit_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string bStart_en {
            get {
                return ResourceManager.GetString("bStart_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string bStart_pl {
            get {
                return ResourceManager.GetString("bStart_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap engflag {
            get {
                object obj = ResourceManager.GetObject("engflag", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mAgree_en {
            get {
                return ResourceManager.GetString("mAgree_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mAgree_pl {
            get {
                return ResourceManager.GetString("mAgree_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mBeforeStart_en {
            get {
                return ResourceManager.GetString("mBeforeStart_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mBeforeStart_pl {
            get {
                return ResourceManager.GetString("mBeforeStart_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mBreak_en {
            get {
                return ResourceManager.GetString("mBreak_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mBreak_pl {
            get {
                return ResourceManager.GetString("mBreak_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mCaution_en {
            get {
                return ResourceManager.GetString("mCaution_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mCaution_pl {
            get {
                return ResourceManager.GetString("mCaution_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mChooseFile_en {
            get {
                return ResourceManager.GetString("mChooseFile_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mChooseFile_pl {
            get {
                return ResourceManager.GetString("mChooseFile_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mCommErr_en {
            get {
                return ResourceManager.GetString("mCommErr_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mCommErr_pl {
            get {
                return ResourceManager.GetString("mCommErr_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mContinue_en {
            get {
                return ResourceManager.GetString("mContinue_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mContinue_pl {
            get {
                return ResourceManager.GetString("mContinue_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mDevErr_en {
            get {
                return ResourceManager.GetString("mDevErr_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mDevErr_pl {
            get {
                return ResourceManager.GetString("mDevErr_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mDongleOK_en {
            get {
                return ResourceManager.GetString("mDongleOK_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mDongleOK_pl {
            get {
                return ResourceManager.GetString("mDongleOK_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mErasing_en {
            get {
                return ResourceManager.GetString("mErasing_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mErasing_pl {
            get {
                return ResourceManager.GetString("mErasing_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mError_en {
            get {
                return ResourceManager.GetString("mError_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mError_pl {
            get {
                return ResourceManager.GetString("mError_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mFileError_en {
            get {
                return ResourceManager.GetString("mFileError_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mFileError_pl {
            get {
                return ResourceManager.GetString("mFileError_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mFileOpen_en {
            get {
                return ResourceManager.GetString("mFileOpen_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mFileOpen_pl {
            get {
                return ResourceManager.GetString("mFileOpen_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mFileOpenErr_en {
            get {
                return ResourceManager.GetString("mFileOpenErr_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mFileOpenErr_pl {
            get {
                return ResourceManager.GetString("mFileOpenErr_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mFlashFail_en {
            get {
                return ResourceManager.GetString("mFlashFail_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mFlashFail_pl {
            get {
                return ResourceManager.GetString("mFlashFail_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mFlashing_en {
            get {
                return ResourceManager.GetString("mFlashing_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mFlashing_pl {
            get {
                return ResourceManager.GetString("mFlashing_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mFound_en {
            get {
                return ResourceManager.GetString("mFound_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mFound_pl {
            get {
                return ResourceManager.GetString("mFound_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon MIC2501_128_128 {
            get {
                object obj = ResourceManager.GetObject("MIC2501_128_128", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MIC2501_small {
            get {
                object obj = ResourceManager.GetObject("MIC2501_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mInfo_en {
            get {
                return ResourceManager.GetString("mInfo_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mInfo_pl {
            get {
                return ResourceManager.GetString("mInfo_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mMeterType {
            get {
                return ResourceManager.GetString("mMeterType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mNoResponse_en {
            get {
                return ResourceManager.GetString("mNoResponse_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mNoResponse_pl {
            get {
                return ResourceManager.GetString("mNoResponse_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mNotFound_en {
            get {
                return ResourceManager.GetString("mNotFound_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mNotFound_pl {
            get {
                return ResourceManager.GetString("mNotFound_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mOld_en {
            get {
                return ResourceManager.GetString("mOld_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mOld_pl {
            get {
                return ResourceManager.GetString("mOld_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mSearching_en {
            get {
                return ResourceManager.GetString("mSearching_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mSearching_pl {
            get {
                return ResourceManager.GetString("mSearching_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mSuccess_en {
            get {
                return ResourceManager.GetString("mSuccess_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mSuccess_pl {
            get {
                return ResourceManager.GetString("mSuccess_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mSure_en {
            get {
                return ResourceManager.GetString("mSure_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mSure_pl {
            get {
                return ResourceManager.GetString("mSure_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mSwitch_en {
            get {
                return ResourceManager.GetString("mSwitch_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mSwitch_pl {
            get {
                return ResourceManager.GetString("mSwitch_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mTooManyFiles_en {
            get {
                return ResourceManager.GetString("mTooManyFiles_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mTooManyFiles_pl {
            get {
                return ResourceManager.GetString("mTooManyFiles_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mTooMuch_en {
            get {
                return ResourceManager.GetString("mTooMuch_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mTooMuch_pl {
            get {
                return ResourceManager.GetString("mTooMuch_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mWaitingForDevice_en {
            get {
                return ResourceManager.GetString("mWaitingForDevice_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mWaitingForDevice_pl {
            get {
                return ResourceManager.GetString("mWaitingForDevice_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mWarning_en {
            get {
                return ResourceManager.GetString("mWarning_en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.String.
        /// </summary>
        internal static string mWarning_pl {
            get {
                return ResourceManager.GetString("mWarning_pl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap polflag {
            get {
                object obj = ResourceManager.GetObject("polflag", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Telbetor_logo_c9_300x110 {
            get {
                object obj = ResourceManager.GetObject("Telbetor_logo_c9_300x110", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Telbetor_Logo_with_shadow_300x115 {
            get {
                object obj = ResourceManager.GetObject("Telbetor_Logo_with_shadow_300x115", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
