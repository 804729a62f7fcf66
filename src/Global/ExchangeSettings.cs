/*
 * Keeps the application's configuration in an encrypted XML file next to the executable and
 * exposes it as properties. The constructor loads the file at once, so Create must have written it
 * first; Exists reports whether it is there. load decrypts the document, parses the default
 * element's attributes into identifiers, purses, mode, flags and refresh settings, and finds the
 * certificate by its stored thumbprint. It then validates purse types and hands the queriesInfo
 * element to a MyQueriesInfoAccessor. Save re-reads and decrypts the same file, overwrites those
 * attributes and the queries section from current state, then encrypts and writes it back.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using Exchanger.Accessors;
using Exchanger.BO;
using Exchanger.Security;


namespace Exchanger.Global
{
    /// <summary>
    /// Класс, представляющий собой информацию о конфигурации приложения,
    /// управление этой информацией.
    /// <para>
    /// Этот класс сериализует и десериализует информацию о конфигурации приложения.
    /// </para>
    /// </summary>
    internal class ExchangeSettings
    {
        /// <summary>
        /// Режим аутентификации.
        /// </summary>
        public enum AuthenticationMode
        {
            /// <summary>
            /// Классический режим.
            /// </summary>
            Classic,

            /// <summary>
            /// Упрощённый режим.
            /// </summary>
            Light
        }

        #region Константы

        /// <summary>
        /// Exists, Create, load and Save all resolve this name against the executable's directory
        /// with the same backslash-joined path, so the four of them share one file.
        /// </summary>
        private const string SETTINGS_FILE_NAME = "Settings.xml";

        /// <summary>
        /// Used only as the URI the constructor's cookie is registered for.
        /// </summary>
        private const string LOGIN_HOST = "https://login.wmtransfer.com";

        #endregion

        /// <summary>
        /// Passed to Crypto on every load and Save, so the key given to Create must be the one used
        /// here for the file to be read back.
        /// </summary>
        private readonly SecureString _settingsKey;

        #region Поля

        /// <summary>
        /// load assigns these fields directly from Purse.TryParse, bypassing the type checks in the
        /// property setters; dataValidating repeats those checks for that reason.
        /// </summary>
        private Purse? _wmePurse;
        private Purse? _wmzPurse;
        private Purse? _wmrPurse;
        private Purse? _wmuPurse;
        private Purse? _wmbPurse;
        private Purse? _wmyPurse;
        private Purse? _wmgPurse;

        #endregion

        #region Свойства

        /// <summary>
        /// Возвращает WM идентификатор владельца профиля.
        /// </summary>
        public WmId OwnerWmId
        {
            get; private set;
        }

        /// <summary>
        /// Возвращает или задаёт текущий WM идентификатор, используемый в автоматическом реживе.
        /// </summary>
        public WmId CurrentWmId
        {
            get; set;
        }

        /// <summary>
        /// Возвращает или задаёт WME-кошелек.
        /// </summary>
        public Purse? WMEPurse
        {
            get
            {
                return _wmePurse;
            }
            set
            {
                // null clears the purse. A non-null value must carry the matching CType, otherwise
                // ArgumentException is thrown and the stored value stays unchanged. Each of the
                // other purse setters applies the same rule with its own CType.
                if (value != null)
                {
                    if (value.Value.Type != CType.WME) throw new ArgumentException();
                }
                _wmePurse = value;
            }
        }

        /// <summary>
        /// Возвращает или задаёт WMZ-кошелек.
        /// </summary>
        public Purse? WMZPurse
        {
            get
            {
                return _wmzPurse;
            }
            set
            {
                if (value != null)
                {
                    if (value.Value.Type != CType.WMZ) throw new ArgumentException();
                }
                _wmzPurse = value;
            }
        }

        /// <summary>
        /// Возвращает или задаёт WMR-кошелек.
        /// </summary>
        public Purse? WMRPurse
        {
            get
            {
                return _wmrPurse;
            }
            set
            {
                if (value != null)
                {
                    if (value.Value.Type != CType.WMR) throw new ArgumentException();
                }
                _wmrPurse = value;
            }
        }

        /// <summary>
        /// Возвращает или задаёт WMU-кошелек.
        /// </summary>
        public Purse? WMUPurse
        {
            get
            {
                return _wmuPurse;
            }
            set
            {
                if (value != null)
                {
                    if (value.Value.Type != CType.WMU) throw new ArgumentException();
                }
                _wmuPurse = value;
            }
        }

        /// <summary>
        /// Возвращает или задаёт WMB-кошелек.
        /// </summary>
        public Purse? WMBPurse
        {
            get
            {
                return _wmbPurse;
            }
            set
            {
                if (value != null)
                {
                    if (value.Value.Type != CType.WMB) throw new ArgumentException();
                }
                _wmbPurse = value;
            }
        }

        /// <summary>
        /// Возвращает или задаёт WMY-кошелек.
        /// </summary>
        public Purse? WMYPurse
        {
            get
            {
                return _wmyPurse;
            }
            set
            {
                if (value != null)
                {
                    if (value.Value.Type != CType.WMY) throw new ArgumentException();
                }
                _wmyPurse = value;
            }
        }

        /// <summary>
        /// Возвращает или задаёт WMG-кошелек.
        /// </summary>
        public Purse? WMGPurse
        {
            get
            {
                return _wmgPurse;
            }
            set
            {
                if (value != null)
                {
                    if (value.Value.Type != CType.WMG) throw new ArgumentException();
                }
                _wmgPurse = value;
            }
        }

        /// <summary>
        /// Возвращает или задаёт режим аутентификации.
        /// </summary>
        public AuthenticationMode Mode
        {
            get; set;
        }

        /// <summary>
        /// Возвращает или задаёт Boolean-значение, определяющее, нужно ли 
        /// запрашивать код протекции при выполнении операции перевода (после получения токена).
        /// </summary>
        public bool UseToken
        {
            get; set;
        }

        /// <summary>
        /// Возвращает или задаёт Booolean-значение, определяющее, существует ли указанный файл ключа аутентификации (аутентификация через ЭЦП).
        /// </summary>
        public bool IsClassicKeyExist
        {
            get; set;
        }

        /// <summary>
        /// Возвращает Booolean-значение, определяющее, существует ли указанный файл клюца аутентификации (аутентификация через электронную подпись).
        /// </summary>
        public bool IsLightKeyExist
        {
            get
            {
                // Derived, not stored: it is true only when load found a certificate with the
                // saved thumbprint or a caller assigned Certificate.
                return Certificate != null;
            }
        }

        /// <summary>
        /// Возвращает Booolean-значение, определяющее, существует ли ключ аутентификации в зависимости от режима аутентификации.
        /// </summary>
        public bool IsKeyExist
        {
            get
            {
                // Picks which flag counts for the current mode: Classic reports the stored
                // IsClassicKeyExist, and Light reports whether a certificate is present.
                switch (Mode)
                {
                    case AuthenticationMode.Classic: return IsClassicKeyExist;

                    case AuthenticationMode.Light: return IsLightKeyExist;
                }
                // Reached only for a Mode value outside the two named members, such as one
                // produced by casting an integer.
                throw new NotSupportedException("Mode == " + Mode);
            }
        }

        /// <summary>
        /// Возвращает или задаёт текущий сертификат.
        /// </summary>
        public X509Certificate2 Certificate
        {
            get; set;
        }

        /// <summary>
        /// Возвращает Cookies-контейнер.
        /// </summary>
        public CookieContainer CookieContainer
        {
            // Created once in the constructor and never replaced, so cookies added to it persist
            // for the life of this settings object.
            get; private set;
        }

        #region Свойства формы

        /// <summary>
        /// Возвращает или задаёт интервал обновления формы.
        /// </summary>
        public int[] FRefreshTime
        {
            // Parsed from a comma-separated list. It is null when the stored value is empty, and
            // Save writes null back as an empty string.
            get; set;
        }

        /// <summary>
        /// Возвращает или задаёт индекс на из массива FRefreshTime
        /// </summary>
        public int FIndex
        {
            // Neither load nor Save stores this value, so it starts at 0 on every construction.
            get; set;
        }

        /// <summary>
        /// Возвращает или задаёт время ожидания между сообщениями об объявленных и зарегистрированных заявках.
        /// </summary>
        public int ORefreshTime
        {
            get; set;
        }

        /// <summary>
        /// Возвращает или задаёт количество потоков, которые используются для опроса.
        /// </summary>
        public int OThreadsCount
        {
            get; set;
        }

        #endregion

        #region Свойства информации запросов

        /// <summary>
        /// Возвращает объект доступа к коллекции информации запросов.
        /// </summary>
        public MyQueriesInfoAccessor QueriesInfoAccessor
        {
            // A fresh accessor is assigned in load, which only the constructor runs, so callers
            // can keep this reference for the object's lifetime.
            get; private set;
        }

        #endregion

        #region Прочие свойства

        /// <summary>
        /// Возвращает Boolean-значение, указывающее существует ли файл с параметрами.
        /// </summary>
        public static bool Exists
        {
            get
            {
                // Static, so callers can check for the file before constructing; the constructor's
                // document.Load throws when the file is not there.
                String fileDirPath = Path.GetDirectoryName(Application.ExecutablePath);
                var file = new FileInfo(String.Format(null, "{0}\\{1}", fileDirPath, SETTINGS_FILE_NAME));
                return file.Exists;
            }
        }

        #endregion
        #endregion

        public ExchangeSettings(SecureString settingsKey)
        {
            _settingsKey = settingsKey;
            CookieContainer = new CookieContainer();
            // A cookie for the login host is seeded with an expiry one year from the current local
            // time; its name and value are sent exactly as given.
            var cookie = new Cookie();
            cookie.Name = "LASTLOGINMODE";
            cookie.Value = "loginTab3F=1";
            cookie.Expires = System.DateTime.Now.AddYears(1);
            CookieContainer.Add(new System.Uri(LOGIN_HOST), cookie);
            // Loading runs inside the constructor, so any failure to read, decrypt or parse the
            // file surfaces as an exception from new ExchangeSettings.
            load();
        }

        /// <summary>
        /// Создаёт файл с параметрами.
        /// </summary>
        /// <param name="settingsKey">Ключ к файлу параметров.</param>
        /// <param name="wmId">WM идентификатор профиля.</param>
        public static void Create(SecureString settingsKey, string wmId)
        {
            // Builds a root with a default element carrying every attribute that load reads, plus
            // an empty queriesInfo element, so a fresh file can be loaded and saved without
            // missing-attribute errors. The thumbprint is left empty, which makes load skip the
            // certificate search. The purse attributes are also empty and go through
            // Purse.TryParse.
            var document = new XmlDocument();
            var root = document.CreateElement("root");
            var section = document.CreateElement("default");
            var info = document.CreateElement("queriesInfo");
            var aOwner = document.CreateAttribute("ownerWmID");
            var aCurrentID = document.CreateAttribute("currentWmID");
            var aWME = document.CreateAttribute("wmePurse");
            var aWMZ = document.CreateAttribute("wmzPurse");
            var aWMR = document.CreateAttribute("wmrPurse");
            var aWMU = document.CreateAttribute("wmuPurse");
            var aWMB = document.CreateAttribute("wmbPurse");
            var aWMY = document.CreateAttribute("wmyPurse");
            var aWMG = document.CreateAttribute("wmgPurse");
            var aMode = document.CreateAttribute("authenticationMode");
            var aToken = document.CreateAttribute("useToken");
            var aClassic = document.CreateAttribute("isClassicKeyExist");
            var aThumbprint = document.CreateAttribute("thumbprint");
            var aFRefresh = document.CreateAttribute("fRefreshTime");
            var aORefresh = document.CreateAttribute("oRefreshTime");
            var aOThreads = document.CreateAttribute("oThreadsCount");

            // The owner and current identifiers start out equal; afterwards only CurrentWmId has a
            // public setter.
            aOwner.Value = wmId;
            aCurrentID.Value = wmId;
            aMode.Value = AuthenticationMode.Classic.ToString();
            aToken.Value = false.ToString(CultureInfo.InvariantCulture);
            aClassic.Value = false.ToString(CultureInfo.InvariantCulture);
            // fRefreshTime starts as 0, which load splits into the one-element array { 0 };
            // oThreadsCount starts at 1.
            aFRefresh.Value = 0.ToString(CultureInfo.InvariantCulture.NumberFormat);
            aORefresh.Value = 0.ToString(CultureInfo.InvariantCulture.NumberFormat);
            aOThreads.Value = 1.ToString(CultureInfo.InvariantCulture.NumberFormat);

            section.Attributes.Append(aOwner);
            section.Attributes.Append(aCurrentID);
            section.Attributes.Append(aWME);
            section.Attributes.Append(aWMZ);
            section.Attributes.Append(aWMR);
            section.Attributes.Append(aWMU);
            section.Attributes.Append(aWMB);
            section.Attributes.Append(aWMY);
            section.Attributes.Append(aWMG);
            section.Attributes.Append(aMode);
            section.Attributes.Append(aToken);
            section.Attributes.Append(aClassic);
            section.Attributes.Append(aThumbprint);
            section.Attributes.Append(aFRefresh);
            section.Attributes.Append(aORefresh);
            section.Attributes.Append(aOThreads);
            root.AppendChild(section);
            root.AppendChild(info);
            document.AppendChild(root);

            // Encryption runs on the root element after the whole tree is built. load and Save
            // call Crypto.Decrypt on the document before reading any attribute.
            Crypto.Encrypt(document.DocumentElement, settingsKey);
            String fileDirPath = Path.GetDirectoryName(Application.ExecutablePath);
            // document.Save overwrites any settings file already at that path.
            document.Save(String.Format(null, "{0}\\{1}", fileDirPath, SETTINGS_FILE_NAME));
        }

        /// <summary>
        /// Загружает информацию о конфигурации приложения.
        /// </summary>
        private void load()
        {
            var document = new XmlDocument();
            String fileDirPath = Path.GetDirectoryName(Application.ExecutablePath);
            document.Load(String.Format(null, "{0}\\{1}", fileDirPath, SETTINGS_FILE_NAME));
            // Decryption has to come before every SelectSingleNode call below, because those calls
            // expect the plain default and queriesInfo elements.
            Crypto.Decrypt(document, _settingsKey);
            // Each attribute read here is required: an absent one makes Attributes[...] null and
            // the .Value access throws. This is why Create writes all of them, even the empty
            // ones.
            OwnerWmId = WmId.Parse(document.DocumentElement.SelectSingleNode("default").Attributes["ownerWmID"].Value);
            CurrentWmId = WmId.Parse(document.DocumentElement.SelectSingleNode("default").Attributes["currentWmID"].Value);
            _wmePurse = Purse.TryParse(document.DocumentElement.SelectSingleNode("default").Attributes["wmePurse"].Value);
            _wmzPurse = Purse.TryParse(document.DocumentElement.SelectSingleNode("default").Attributes["wmzPurse"].Value);
            _wmrPurse = Purse.TryParse(document.DocumentElement.SelectSingleNode("default").Attributes["wmrPurse"].Value);
            _wmuPurse = Purse.TryParse(document.DocumentElement.SelectSingleNode("default").Attributes["wmuPurse"].Value);
            _wmbPurse = Purse.TryParse(document.DocumentElement.SelectSingleNode("default").Attributes["wmbPurse"].Value);
            _wmyPurse = Purse.TryParse(document.DocumentElement.SelectSingleNode("default").Attributes["wmyPurse"].Value);
            _wmgPurse = Purse.TryParse(document.DocumentElement.SelectSingleNode("default").Attributes["wmgPurse"].Value);
            // Parsed with case ignored, so classic and Classic both load; Save writes the enum
            // name back.
            Mode = (AuthenticationMode)Enum.Parse(typeof(AuthenticationMode), document.DocumentElement.SelectSingleNode("default").Attributes["authenticationMode"].Value, true);
            // bool.Parse accepts True or False in any case, which matches what Create and Save
            // write.
            UseToken = Boolean.Parse(document.DocumentElement.SelectSingleNode("default").Attributes["useToken"].Value);
            IsClassicKeyExist = Boolean.Parse(document.DocumentElement.SelectSingleNode("default").Attributes["isClassicKeyExist"].Value);

            #region Поиск сертификата пользователя

            var aThumbprint = document.DocumentElement.SelectSingleNode("default").Attributes["thumbprint"];
            // An empty thumbprint skips the search, and Certificate stays null.
            if (!string.IsNullOrEmpty(aThumbprint.Value))
            {
                var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                try
                {
                    // Scans the current user's personal store for a certificate whose thumbprint
                    // matches the saved one, ignoring case, and keeps the first match. No match
                    // leaves Certificate null. Any exception while opening or enumerating is
                    // caught below and also sets it to null instead of failing the load.
                    store.Open(OpenFlags.MaxAllowed);
                    foreach (var cert in store.Certificates)
                    {
                        if (string.Compare(aThumbprint.Value, cert.Thumbprint, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            Certificate = cert;
                            break;
                        }
                    }
                }
                catch (System.Exception)
                {
                    Certificate = null;
                }
                finally
                {
                    // Runs on every path, including after a match or a caught exception.
                    store.Close();
                }
            }

            #endregion

            #region Установка Refresh-интервалов

            String fRow = document.DocumentElement.SelectSingleNode("default").Attributes["fRefreshTime"].Value;
            if (string.IsNullOrEmpty(fRow))
            {
                FRefreshTime = null;
            }
            else
            {
                // Empty pieces are dropped, so the trailing comma that Save appends does no harm:
                // 5,10, splits into 5 and 10 and gives { 5, 10 }. A non-numeric piece makes
                // int.Parse throw.
                var refreshTimes = fRow.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                FRefreshTime = new int[refreshTimes.Length];
                for (int i = 0; i < refreshTimes.Length; i++)
                {
                    FRefreshTime[i] = int.Parse(refreshTimes[i], CultureInfo.InvariantCulture.NumberFormat);
                }
            }
            ORefreshTime = int.Parse(document.DocumentElement.SelectSingleNode("default").Attributes["oRefreshTime"].Value, CultureInfo.InvariantCulture.NumberFormat);
            OThreadsCount = int.Parse(document.DocumentElement.SelectSingleNode("default").Attributes["oThreadsCount"].Value, CultureInfo.InvariantCulture.NumberFormat);

            #endregion

            // Runs after the purse fields are parsed and before the queries are read, so a purse
            // whose type does not match its field stops the load with ArgumentException.
            dataValidating();

            var queriesInfo = document.DocumentElement.SelectSingleNode("queriesInfo");
            // A new accessor is created and filled from the decrypted queriesInfo element.
            QueriesInfoAccessor = new MyQueriesInfoAccessor();
            QueriesInfoAccessor.Deserialize(queriesInfo);
        }

        /// <summary>
        /// Сохраняет параметры, которые задаются пользователем.
        /// </summary>
        /// <remarks>Перед сохранением выполняет проверку совместимости CType. Если тест не пройден, выбрасывает ArgumentException.</remarks>
        public void Save()
        {
            // Validation runs first, so nothing is written when a purse field holds the wrong
            // CType.
            dataValidating();
            var document = new XmlDocument();
            String fileDirPath = Path.GetDirectoryName(Application.ExecutablePath);
            // The file is re-read rather than rebuilt, so the structure from Create is reused and
            // only the listed attributes and the queries section change.
            document.Load(String.Format(null, "{0}\\{1}", fileDirPath, SETTINGS_FILE_NAME));
            Crypto.Decrypt(document, _settingsKey);
            document.DocumentElement.SelectSingleNode("default").Attributes["ownerWmID"].Value = OwnerWmId.ToString();
            document.DocumentElement.SelectSingleNode("default").Attributes["currentWmID"].Value = CurrentWmId.ToString();
            // An absent purse is written as an empty string. For a present one, Nullable.ToString
            // returns the Purse's own text, which load passes back to Purse.TryParse.
            document.DocumentElement.SelectSingleNode("default").Attributes["wmePurse"].Value = _wmePurse.HasValue ? _wmePurse.ToString() : string.Empty;
            document.DocumentElement.SelectSingleNode("default").Attributes["wmzPurse"].Value = _wmzPurse.HasValue ? _wmzPurse.ToString() : string.Empty;
            document.DocumentElement.SelectSingleNode("default").Attributes["wmrPurse"].Value = _wmrPurse.HasValue ? _wmrPurse.ToString() : string.Empty;
            document.DocumentElement.SelectSingleNode("default").Attributes["wmuPurse"].Value = _wmuPurse.HasValue ? _wmuPurse.ToString() : string.Empty;
            document.DocumentElement.SelectSingleNode("default").Attributes["wmbPurse"].Value = _wmbPurse.HasValue ? _wmbPurse.ToString() : string.Empty;
            document.DocumentElement.SelectSingleNode("default").Attributes["wmyPurse"].Value = _wmyPurse.HasValue ? _wmyPurse.ToString() : string.Empty;
            document.DocumentElement.SelectSingleNode("default").Attributes["wmgPurse"].Value = _wmgPurse.HasValue ? _wmgPurse.ToString() : string.Empty;
            document.DocumentElement.SelectSingleNode("default").Attributes["authenticationMode"].Value = Mode.ToString();
            document.DocumentElement.SelectSingleNode("default").Attributes["useToken"].Value = UseToken.ToString();
            document.DocumentElement.SelectSingleNode("default").Attributes["isClassicKeyExist"].Value = IsClassicKeyExist.ToString();
            // Only a present certificate overwrites the thumbprint. When Certificate is null, the
            // previously stored thumbprint stays in the file and the next load searches for it
            // again.
            if (Certificate != null)
            {
                document.DocumentElement.SelectSingleNode("default").Attributes["thumbprint"].Value = Certificate.Thumbprint;
            }

            #region Обработка значения Refresh-интервалов

            var aFRefresh = string.Empty;
            if (FRefreshTime != null)
            {
                foreach (var refreshTime in FRefreshTime)
                {
                    // A comma follows each value, so { 5, 10 } becomes 5,10,. An empty array and
                    // null both become an empty string, which load reads back as null.
                    aFRefresh += refreshTime.ToString(CultureInfo.InvariantCulture.NumberFormat) + ",";
                }
            }
            document.DocumentElement.SelectSingleNode("default").Attributes["fRefreshTime"].Value = aFRefresh;
            document.DocumentElement.SelectSingleNode("default").Attributes["oRefreshTime"].Value = ORefreshTime.ToString(CultureInfo.InvariantCulture.NumberFormat);
            document.DocumentElement.SelectSingleNode("default").Attributes["oThreadsCount"].Value = OThreadsCount.ToString(CultureInfo.InvariantCulture.NumberFormat);

            #endregion

            // The queries are written into the plain document before the root is encrypted again.
            QueriesInfoAccessor.Serialize(document);

            Crypto.Encrypt(document.DocumentElement, _settingsKey);
            document.Save(String.Format(null, "{0}\\{1}", fileDirPath, SETTINGS_FILE_NAME));
        }

        /// <summary>
        /// Проверяет совместимость CType, если кошелек имеет какое-либо значение.
        /// </summary>
        private void dataValidating()
        {
            // The same per-currency check as in the property setters, with the currency name as
            // the exception message so the failing field can be told apart.
            if (_wmePurse != null)
            {
                if (_wmePurse.Value.Type != CType.WME) throw new ArgumentException("WME");
            }
            if (_wmzPurse != null)
            {
                if (_wmzPurse.Value.Type != CType.WMZ) throw new ArgumentException("WMZ");
            }
            if (_wmrPurse != null)
            {
                if (_wmrPurse.Value.Type != CType.WMR) throw new ArgumentException("WMR");
            }
            if (_wmuPurse != null)
            {
                if (_wmuPurse.Value.Type != CType.WMU) throw new ArgumentException("WMU");
            }
            if (_wmbPurse != null)
            {
                if (_wmbPurse.Value.Type != CType.WMB) throw new ArgumentException("WMB");
            }
            if (_wmyPurse != null)
            {
                if (_wmyPurse.Value.Type != CType.WMY) throw new ArgumentException("WMY");
            }
            if (_wmgPurse != null)
            {
                if (_wmgPurse.Value.Type != CType.WMG) throw new ArgumentException("WMG");
            }
        }

        /// <summary>
        /// Возвращает кошелёк в соответствии с переданным параметром CType.
        /// </summary>
        /// <param name="cType">CType кошелька.</param>
        /// <returns>Кошелёк с заданным CType или null.</returns>
        public Purse? GetPurseByCType(CType cType)
        {
            // Maps each of the seven currency types to its field. Any other CType value yields
            // null, which is also what a currency with no purse set returns.
            switch (cType)
            {
                case CType.WME:
                    return _wmePurse;
                case CType.WMZ:
                    return _wmzPurse;
                case CType.WMR:
                    return _wmrPurse;
                case CType.WMU:
                    return _wmuPurse;
                case CType.WMB:
                    return _wmbPurse;
                case CType.WMY:
                    return _wmyPurse;
                case CType.WMG:
                    return _wmgPurse;
                default:
                    return null;
            }
        }
    }
}
