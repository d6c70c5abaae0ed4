 namespace Landmark.Domain.MainModule.Entities 
 {
     using FENRIZA.Domain.Core.Entities;
using System.CodeDom.Compiler;
    using System;
    using System.Data.Common;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Text;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [GeneratedCode("STE-EF",".NET 4.0"), DataContract(IsReference=true), KnownType(typeof(Document))]
    [ExcludeFromCodeCoverage]
    public class DocumentName : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentName
    {

        #region Primitive Properties

        private long _id;

        private long _documentId;

        private string _lastName;

        private string _firstName;

        private string _middleName;

        private string _prefixName;

        private string _suffixName;

        private string _fullName;

        private int? _nameSequence;

        private int? _nameType;

        private long _createByUserId;

        private DateTime _createDate;

        private long? _modifyByUserId;

        private DateTime? _modifyDate;

        private bool _deletedAfterVerify;

        private bool _addedAfterVerify;

        private long? _verifiedByUserId;

        private DateTime? _verifiedDate;

        private string _indexName;

        private string _verifyName;

        private string _verifierResult;

        private string _compressedName;

        private string _lastNameSoundex;

        private int? _groupNumber;

        private bool? _confidential;

        private Document _document;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public void PublishChanged(string propertyName, object oldValue, object newValue)
        {
            if (propertyName == "FullName")
            {
                CompressedName = CompressName(Convert.ToString(newValue));
                FirstName = GetFirstName(Convert.ToString(newValue));
                LastName = GetLastName(Convert.ToString(newValue));
                LastNameSoundex = SoundEx(LastName);
            }

            base.PublishChanged(propertyName, oldValue, newValue);
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public int GroupSequence { get; set; }

        /// <summary>
        /// Sounds the ex.
        /// </summary>
        /// <param name="wrd">The wrd.</param>
        /// <returns></returns>
        public static string SoundEx(string wrd)
        {
            string w = wrd;
            
            //remove anything that is not a letter
            w = new string(w.NullSafeTrim().Where(x => Char.IsLetter(x)).ToArray());

            const int newKeyLength = 4;
            var strSoundexDigitMapping = string.Empty;
            var wordLength = w.Length;

            if (wordLength > 1)
            {
                w = w.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
                var letters = w.ToCharArray();
                var keyBuffer = new StringBuilder();
                keyBuffer.Length = 0;
                var lastDigit = 0;
                var currDigit = 0;

                // first letter is always letter
                keyBuffer.Append(letters[0]);

                // iterate every character in word
                for (var i = 1; i < wordLength; i++)
                {
                    // test each char to determine number/char mapping
                    switch (letters[i])
                    {
                        // a, e, h, i, o, u, w, y is 0
                        case 'A':
                        case 'E':
                        case 'H':
                        case 'I':
                        case 'O':
                        case 'U':
                        case 'W':
                        case 'Y':
                            currDigit = 0;
                            break;

                        // b, f, p, v -> 1
                        case 'B':
                        case 'F':
                        case 'P':
                        case 'V':
                            currDigit = 1;
                            break;

                        // c, g, j, k, q, s, x, z -> 2
                        case 'C':
                        case 'G':
                        case 'J':
                        case 'K':
                        case 'Q':
                        case 'S':
                        case 'X':
                        case 'Z':
                            currDigit = 2;
                            break;

                        // d, t -> 3
                        case 'D':
                        case 'T':
                            currDigit = 3;
                            break;

                        // L -> 4
                        case 'L':
                            currDigit = 4;
                            break;

                        // m, n -> 5
                        case 'M':
                        case 'N':
                            currDigit = 5;
                            break;

                        // r -> 6
                        case 'R':
                            currDigit = 6;
                            break;
                        default:
                            break;
                    }

                    // resolve mapped numbers in string
                    if (currDigit != lastDigit && currDigit != 0)
                    {
                        keyBuffer.Append(currDigit);
                    }

                    lastDigit = currDigit;
                    if (keyBuffer.Length == newKeyLength)
                    {
                        break;
                    }
                }

                wordLength = keyBuffer.Length;

                // append zeros to string if under 4 characters
                if (wordLength < newKeyLength)
                {
                    keyBuffer.Append('0', newKeyLength - wordLength);
                }

                strSoundexDigitMapping = keyBuffer.ToString();
            }

            return strSoundexDigitMapping;
        }

        /// <summary>
        /// Gets the first name.
        /// </summary>
        /// <param name="nameS">The name s.</param>
        /// <returns></returns>
        public static string GetFirstName(string nameS)
        {
            var name = nameS.NullSafeTrim();
            if (name.Contains(','))
            {
                var nameSplit = name.Split(',');
                if (nameSplit.Length > 1 && nameSplit[1] != null)
                {
                    return nameSplit[1].NullSafeTrim().Trim();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the last name.
        /// </summary>
        /// <param name="nameS">The name s.</param>
        /// <returns></returns>
        public static string GetLastName(string nameS)
        {
            var name = nameS.NullSafeTrim();
            if (name.Contains(','))
            {
                var nameSplit = name.Split(',');
                return nameSplit[0].NullSafeTrim().Trim();
            }

            return name.NullSafeTrim().Trim();
        }

        /// <summary>
        /// Compresses the name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public static string CompressName(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            string strFirstname = name;
            string strLastname = String.Empty;
            bool blnOtherBehavior = false;

            /* step 1: Parse name into last/first, based on existence of comma */
            if (strFirstname.Contains(','))
            {
                string[] arrString = strFirstname.Split(',');
                strFirstname = arrString[0];
                strLastname = string.Join(",", arrString.Skip(1));
                blnOtherBehavior = true;
            }

            /* step 2: Strip off leading punctuation from names */
            strFirstname = StripLeadingPunctuation(strFirstname);
            strLastname = StripLeadingPunctuation(strLastname);

            /* step 3: character processing */
            bool fillerCharadded = false;
            bool separatorFound = false;

            
            // Delete
            string[] strToDelete = new string[] { ",", "-" };
            
            // Space
            string[] strToSpace = new string[] { "~", "!", "@", "#", "$", "&", "*", "(", ")", "+", "{", "}", "|", ":", "\"", "<", ">", "?", "`", "=", "\\", ";", "'", ".", "/", " " };
            
            // Fill
            string[] strToFill = new string[] { "%", "^", "_", "[", "]" };


            string strPreProcessedFirstName = String.Empty;
            for (int i = 0; i < strFirstname.Length; i++)
            {
                string strChar = strFirstname[i].ToString();

                if (strToDelete.Contains(strChar))
                {
                    if (blnOtherBehavior)
                    {
                        strChar = " ";

                        // Only set separator and filled found if filler char hasn't been added
                        if (!fillerCharadded)
                        {
                            fillerCharadded = separatorFound = true;
                        }
                    }
                    else
                    {
                        strChar = "";
                    }
                }

                // blank char when a space or fill character is found
                if (strToSpace.Contains(strChar.ToString()) || strToFill.Contains(strChar.ToString()))
                {
                    if (!fillerCharadded && i > 0)
                    {
                        strChar = " ";
                        separatorFound = fillerCharadded = true;
                    }
                    else
                    {
                        strChar = "";
                    }
                }

                if (strChar.Length > 0 && Char.IsNumber(strChar[0]) && !fillerCharadded)
                {
                    if (!separatorFound)
                    {
                        strPreProcessedFirstName += strChar;
                    }
                    else
                    {
                        strPreProcessedFirstName = strPreProcessedFirstName + " " + strChar;
                    }
                }
                else
                {
                    if (!separatorFound)
                    {
                        strPreProcessedFirstName += " ";
                        fillerCharadded = true;
                    }

                    separatorFound = true;
                    strPreProcessedFirstName += strChar;
                }
            }

            fillerCharadded = false;
            string strPreProcessedLastName = String.Empty;
            for (int i = 0; i < strLastname.Length; i++)
            {
                string strChar = strLastname[i].ToString();

                if (strToDelete.Contains(strChar))
                {
                    if (blnOtherBehavior)
                    {
                        strChar = " ";
                        fillerCharadded = true;
                    }
                    else
                    {
                        strChar = "";
                    }
                }
                else if (strToSpace.Contains(strChar.ToString()) || strToFill.Contains(strChar.ToString()))
                {
                    strChar = "";
                }

                strPreProcessedLastName += strChar;
            }

            return (strPreProcessedFirstName + " " + strPreProcessedLastName).Trim().ToUpper();
        }

        /// <summary>
        /// Strips the leading punctuation.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        private static string StripLeadingPunctuation(string name)
        {
            return string.Join(string.Empty, name.SkipWhile(x => !char.IsLetterOrDigit(x)));
        }

        public string NameAndGroupNumber
        {
            get
            {
                return FullName + ":" + GroupNumber.GetValueOrDefault();
            }
        }

        #endregion


        #region Infrastructure
    
        public DocumentName()
        {
        }

        [DataMember]
        public long Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    PublishChanged("Id", _id, value);
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public long DocumentId
        {
            get
            {
                return _documentId;
            }
            set
            {
                if (_documentId != value)
                {
                    PublishChanged("DocumentId", _documentId, value);
                    var oldValue = _documentId;
                    ChangeTracker.RecordOriginalValue("DocumentId", oldValue);
                    if (!IsDeserializing)
                    {
                        if (Document != null && Document.Id != value)
                        {
                            Document = null;
                        }
                    }

                    _documentId = value;
                    OnPropertyChanged("DocumentId");
                }
            }
        }

        [DataMember]
        public string LastName
        {
            get
            {
                return _lastName;
            }
            set
            {
                if (_lastName != value)
                {
                    PublishChanged("LastName", _lastName, value);
                    // we still want to set to null in this case
                    if (_lastName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("LastName", _lastName);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_lastName);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("LastName", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("LastName", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("LastName", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("LastName", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("LastName", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("LastName", 0.0m);
                        }
                    }

                    _lastName = value;
                    OnPropertyChanged("LastName");
                }
            }
        }

        [DataMember]
        public string FirstName
        {
            get
            {
                return _firstName;
            }
            set
            {
                if (_firstName != value)
                {
                    PublishChanged("FirstName", _firstName, value);
                    // we still want to set to null in this case
                    if (_firstName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("FirstName", _firstName);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_firstName);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("FirstName", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("FirstName", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("FirstName", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("FirstName", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("FirstName", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("FirstName", 0.0m);
                        }
                    }

                    _firstName = value;
                    OnPropertyChanged("FirstName");
                }
            }
        }

        [DataMember]
        public string MiddleName
        {
            get
            {
                return _middleName;
            }
            set
            {
                if (_middleName != value)
                {
                    PublishChanged("MiddleName", _middleName, value);
                    // we still want to set to null in this case
                    if (_middleName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("MiddleName", _middleName);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_middleName);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("MiddleName", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("MiddleName", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("MiddleName", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("MiddleName", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("MiddleName", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("MiddleName", 0.0m);
                        }
                    }

                    _middleName = value;
                    OnPropertyChanged("MiddleName");
                }
            }
        }

        [DataMember]
        public string PrefixName
        {
            get
            {
                return _prefixName;
            }
            set
            {
                if (_prefixName != value)
                {
                    PublishChanged("PrefixName", _prefixName, value);
                    // we still want to set to null in this case
                    if (_prefixName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("PrefixName", _prefixName);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_prefixName);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("PrefixName", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("PrefixName", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("PrefixName", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("PrefixName", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("PrefixName", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PrefixName", 0.0m);
                        }
                    }

                    _prefixName = value;
                    OnPropertyChanged("PrefixName");
                }
            }
        }

        [DataMember]
        public string SuffixName
        {
            get
            {
                return _suffixName;
            }
            set
            {
                if (_suffixName != value)
                {
                    PublishChanged("SuffixName", _suffixName, value);
                    // we still want to set to null in this case
                    if (_suffixName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("SuffixName", _suffixName);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_suffixName);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("SuffixName", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("SuffixName", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("SuffixName", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("SuffixName", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("SuffixName", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("SuffixName", 0.0m);
                        }
                    }

                    _suffixName = value;
                    OnPropertyChanged("SuffixName");
                }
            }
        }

        [DataMember]
        public string FullName
        {
            get
            {
                return _fullName;
            }
            set
            {
                if (_fullName != value)
                {
                    PublishChanged("FullName", _fullName, value);
                    // we still want to set to null in this case
                    if (_fullName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("FullName", _fullName);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_fullName);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("FullName", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("FullName", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("FullName", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("FullName", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("FullName", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("FullName", 0.0m);
                        }
                    }

                    _fullName = value;
                    OnPropertyChanged("FullName");
                }
            }
        }

        [DataMember]
        public int? NameSequence
        {
            get
            {
                return _nameSequence;
            }
            set
            {
                if (_nameSequence != value)
                {
                    PublishChanged("NameSequence", _nameSequence, value);
                    // we still want to set to null in this case
                    if (_nameSequence != null || typeof(int?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NameSequence", _nameSequence);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_nameSequence);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("NameSequence", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("NameSequence", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("NameSequence", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("NameSequence", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("NameSequence", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("NameSequence", 0.0m);
                        }
                    }

                    _nameSequence = value;
                    OnPropertyChanged("NameSequence");
                }
            }
        }

        [DataMember]
        public int? NameType
        {
            get
            {
                return _nameType;
            }
            set
            {
                if (_nameType != value)
                {
                    PublishChanged("NameType", _nameType, value);
                    // we still want to set to null in this case
                    if (_nameType != null || typeof(int?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("NameType", _nameType);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_nameType);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("NameType", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("NameType", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("NameType", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("NameType", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("NameType", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("NameType", 0.0m);
                        }
                    }

                    _nameType = value;
                    OnPropertyChanged("NameType");
                }
            }
        }

        [DataMember]
        public long CreateByUserId
        {
            get
            {
                return _createByUserId;
            }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    var oldValue = _createByUserId;
                    ChangeTracker.RecordOriginalValue("CreateByUserId", oldValue);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }

        [DataMember]
        public DateTime CreateDate
        {
            get
            {
                if (_createDate == DateTime.MinValue)
                {
                    return DateTime.Now;
                }
                else
                {
                    return _createDate;
                }
            }
            set
            {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);
                    var oldValue = _createDate;
                    ChangeTracker.RecordOriginalValue("CreateDate", oldValue);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }

        [DataMember]
        public long? ModifyByUserId
        {
            get
            {
                return _modifyByUserId;
            }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    // we still want to set to null in this case
                    if (_modifyByUserId != null || typeof(long?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_modifyByUserId);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0.0m);
                        }
                    }

                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }

        [DataMember]
        public DateTime? ModifyDate
        {
            get
            {
                if (_modifyDate == null)
                {
                    return DateTime.Now;
                }
                else
                {
                    return _modifyDate;
                }
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    // we still want to set to null in this case
                    if (_modifyDate != null || typeof(DateTime?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_modifyDate);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0.0m);
                        }
                    }

                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }

        [DataMember]
        public bool DeletedAfterVerify
        {
            get
            {
                return _deletedAfterVerify;
            }
            set
            {
                if (_deletedAfterVerify != value)
                {
                    PublishChanged("DeletedAfterVerify", _deletedAfterVerify, value);
                    var oldValue = _deletedAfterVerify;
                    ChangeTracker.RecordOriginalValue("DeletedAfterVerify", oldValue);
                    _deletedAfterVerify = value;
                    OnPropertyChanged("DeletedAfterVerify");
                }
            }
        }

        [DataMember]
        public bool AddedAfterVerify
        {
            get
            {
                return _addedAfterVerify;
            }
            set
            {
                if (_addedAfterVerify != value)
                {
                    PublishChanged("AddedAfterVerify", _addedAfterVerify, value);
                    var oldValue = _addedAfterVerify;
                    ChangeTracker.RecordOriginalValue("AddedAfterVerify", oldValue);
                    _addedAfterVerify = value;
                    OnPropertyChanged("AddedAfterVerify");
                }
            }
        }

        [DataMember]
        public long? VerifiedByUserId
        {
            get
            {
                return _verifiedByUserId;
            }
            set
            {
                if (_verifiedByUserId != value)
                {
                    PublishChanged("VerifiedByUserId", _verifiedByUserId, value);
                    // we still want to set to null in this case
                    if (_verifiedByUserId != null || typeof(long?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("VerifiedByUserId", _verifiedByUserId);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_verifiedByUserId);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("VerifiedByUserId", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("VerifiedByUserId", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("VerifiedByUserId", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("VerifiedByUserId", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("VerifiedByUserId", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("VerifiedByUserId", 0.0m);
                        }
                    }

                    _verifiedByUserId = value;
                    OnPropertyChanged("VerifiedByUserId");
                }
            }
        }

        [DataMember]
        public DateTime? VerifiedDate
        {
            get
            {
                return _verifiedDate;
            }
            set
            {
                if (_verifiedDate != value)
                {
                    PublishChanged("VerifiedDate", _verifiedDate, value);
                    // we still want to set to null in this case
                    if (_verifiedDate != null || typeof(DateTime?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("VerifiedDate", _verifiedDate);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_verifiedDate);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("VerifiedDate", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("VerifiedDate", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("VerifiedDate", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("VerifiedDate", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("VerifiedDate", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("VerifiedDate", 0.0m);
                        }
                    }

                    _verifiedDate = value;
                    OnPropertyChanged("VerifiedDate");
                }
            }
        }

        [DataMember]
        public string IndexName
        {
            get
            {
                return _indexName;
            }
            set
            {
                if (_indexName != value)
                {
                    PublishChanged("IndexName", _indexName, value);
                    // we still want to set to null in this case
                    if (_indexName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("IndexName", _indexName);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_indexName);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("IndexName", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("IndexName", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("IndexName", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("IndexName", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("IndexName", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("IndexName", 0.0m);
                        }
                    }

                    _indexName = value;
                    OnPropertyChanged("IndexName");
                }
            }
        }

        [DataMember]
        public string VerifyName
        {
            get
            {
                return _verifyName;
            }
            set
            {
                if (_verifyName != value)
                {
                    PublishChanged("VerifyName", _verifyName, value);
                    // we still want to set to null in this case
                    if (_verifyName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("VerifyName", _verifyName);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_verifyName);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("VerifyName", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("VerifyName", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("VerifyName", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("VerifyName", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("VerifyName", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("VerifyName", 0.0m);
                        }
                    }

                    _verifyName = value;
                    OnPropertyChanged("VerifyName");
                }
            }
        }

        [DataMember]
        public string VerifierResult
        {
            get
            {
                return _verifierResult;
            }
            set
            {
                if (_verifierResult != value)
                {
                    PublishChanged("VerifierResult", _verifierResult, value);
                    // we still want to set to null in this case
                    if (_verifierResult != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("VerifierResult", _verifierResult);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_verifierResult);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("VerifierResult", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("VerifierResult", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("VerifierResult", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("VerifierResult", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("VerifierResult", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("VerifierResult", 0.0m);
                        }
                    }

                    _verifierResult = value;
                    OnPropertyChanged("VerifierResult");
                }
            }
        }

        [DataMember]
        public string CompressedName
        {
            get
            {
                return _compressedName;
            }
            set
            {
                if (_compressedName != value)
                {
                    PublishChanged("CompressedName", _compressedName, value);
                    // we still want to set to null in this case
                    if (_compressedName != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("CompressedName", _compressedName);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_compressedName);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CompressedName", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CompressedName", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CompressedName", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CompressedName", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CompressedName", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CompressedName", 0.0m);
                        }
                    }

                    _compressedName = value;
                    OnPropertyChanged("CompressedName");
                }
            }
        }

        [DataMember]
        public string LastNameSoundex
        {
            get
            {
                return _lastNameSoundex;
            }
            set
            {
                if (_lastNameSoundex != value)
                {
                    PublishChanged("LastNameSoundex", _lastNameSoundex, value);
                    // we still want to set to null in this case
                    if (_lastNameSoundex != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("LastNameSoundex", _lastNameSoundex);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_lastNameSoundex);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("LastNameSoundex", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("LastNameSoundex", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("LastNameSoundex", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("LastNameSoundex", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("LastNameSoundex", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("LastNameSoundex", 0.0m);
                        }
                    }

                    _lastNameSoundex = value;
                    OnPropertyChanged("LastNameSoundex");
                }
            }
        }

        [DataMember]
        public int? GroupNumber
        {
            get
            {
                return _groupNumber;
            }
            set
            {
                if (_groupNumber != value)
                {
                    PublishChanged("GroupNumber", _groupNumber, value);
                    // we still want to set to null in this case
                    if (_groupNumber != null || typeof(int?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("GroupNumber", _groupNumber);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_groupNumber);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("GroupNumber", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("GroupNumber", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("GroupNumber", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("GroupNumber", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("GroupNumber", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("GroupNumber", 0.0m);
                        }
                    }

                    _groupNumber = value;
                    OnPropertyChanged("GroupNumber");
                }
            }
        }

        [DataMember]
        public bool? Confidential
        {
            get
            {
                return _confidential;
            }
            set
            {
                if (_confidential != value)
                {
                    PublishChanged("Confidential", _confidential, value);
                    // we still want to set to null in this case
                    if (_confidential != null || typeof(bool?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Confidential", _confidential);
                    }
                    else
                    {
                        // not allowed to be null so set to default for type
                        var type = TypeExtensions.GetDeclaredType(_confidential);
                        if (type == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("Confidential", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("Confidential", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("Confidential", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("Confidential", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("Confidential", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("Confidential", 0.0m);
                        }
                    }

                    _confidential = value;
                    OnPropertyChanged("Confidential");
                }
            }
        }


        #endregion


        #region Navigation Properties
    
        [DataMember]
        public Document Document
        {
            get
            {
                return _document;
            }
            set
            {
                if (!ReferenceEquals(_document, value))
                {
                    var previousValue = _document;
                    _document = value;
                    FixupDocument(previousValue);
                    OnNavigationPropertyChanged("Document");
                }
            }
        }

        #endregion

        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            if (ChangeTracker.State == ObjectState.Modified)
            {
                Dirty = true;
            }
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        private ObjectChangeTracker _changeTracker;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            Document = null;
        }
    
        #endregion

        #region Association Fixup
    
        private void FixupDocument(Document previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.DocumentNames.Contains(this))
            {
                previousValue.DocumentNames.Remove(this);
            }

            if (Document != null)
            {
                if (!Document.DocumentNames.Contains(this))
                {
                    Document.DocumentNames.Add(this);
                }
                DocumentId = Document.Id;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Document")
                    && (ChangeTracker.OriginalValues["Document"] == Document))
                {
                    // Original value, so remove from modified properties
                    ChangeTracker.OriginalValues.Remove("Document");
                }
                else
                {
                    // New value, so add to modified properties
                    ChangeTracker.RecordOriginalValue("Document", previousValue);
                }
                if (Document != null && !Document.ChangeTracker.ChangeTrackingEnabled)
                {
                    Document.StartTracking();
                }
            }
        }


        #endregion

    }
}
