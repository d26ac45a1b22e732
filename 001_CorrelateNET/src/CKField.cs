using System;
using System.IO;
using System.Web;
using System.Text;
using System.Xml;
using CorrelateAXLib;
namespace Correlate.NET {
	/// <summary>
	/// Summary description for CKField.
	/// </summary>
	public class CKField
	{
		// CK fields can have various types
		public enum CKFieldType {
			Undefined = 0,			// could be a normal custom field, could be a metadata tag
			CustomProperty = 1,		// a custom property of a Correlate Server file or KMap
			FileProperty = 2,		// a system property of a Correlate Server file
			DMSMetadata = 3			// a DMS Metadata field
		}

		// def is the description of the field, effectively, type, name
		private CKFieldDef _def;
		// the one of these values that are not null will describe the parent of this field
		private Item _item;
		private CKItem _ckitem;
		private KMap _kmap;
		private CKKMap _ckkmap;
		private string _nativename; 
		// type describes which of the three mutually exclusive groups of fields this is
		private CKFieldType _type;
		// if this is a metadata type, these will be initialized
		private ICorAxMetadataFieldDef _metafielddef;
		private ICorAxMetadataField _metafield;
		private bool _display = true;

		// Constructor for native Correlate items and custom fields
		public CKField(string name, Item parent, CKFieldType type, CKFieldDef.CKFieldValueType vtype)
		{
			_def = new CKFieldDef(name, vtype);
			_type = type;
			_item = parent;
			_nativename = null;
		}

		// Constructor for native Correlate items with a native name (e.g the Correlate properties on the File tab)
		public CKField(string name, string nativename, Item parent, CKFieldType type, CKFieldDef.CKFieldValueType vtype)
		{
			_def = new CKFieldDef(name, vtype);
			_type = type;
			_item = parent;
			_nativename = nativename;
		}

		// Constructor for CKItems
		public CKField(string name, CKItem parent, CKFieldType type, CKFieldDef.CKFieldValueType vtype)
		{
			_def = new CKFieldDef(name, vtype);
			_type = type;
			_ckitem = parent;
			_nativename = null;
		}

		// Constructor for Correlate Kmaps
		public CKField(string name, KMap parent, CKFieldType type, CKFieldDef.CKFieldValueType vtype)
		{
			_def = new CKFieldDef(name, vtype);
			_type = type;
			_kmap = parent;
			_nativename = null;
		}

		// Constructor for native Correlate Kmaps
		public CKField(string name, CKKMap parent, CKFieldType type, CKFieldDef.CKFieldValueType vtype)
		{
			_def = new CKFieldDef(name, vtype);
			_type = type;
			_ckkmap = parent;
			_nativename = null;
		}

		// constructor for MetaData
		public CKField(string name, ICorAxMetadataFieldDef metafielddef, ICorAxMetadataField mfield)
		{
			// derive the field def from the metad field def
			_def = new CKFieldDef(name, metafielddef);
			_type = CKFieldType.DMSMetadata;
			_metafielddef = metafielddef;
			_metafield = mfield;
			_nativename = null;
		}

		public ICorAxMetadataFieldDef MetaFieldDef {
			get {
				return _metafielddef;
			}
		}

		public CKFieldDef.CKFieldValueType ValueType {
			get {
				if (_def != null) {
					return _def.Type;
				} else {
					return CKFieldDef.CKFieldValueType.Undefined;
				}
			}
		}

		public string Name {
			get {
				if (_def != null) {
					return _def.Name;
				} else {
					return "";
				}
			}
		}

		// is the named field this field
		public bool IsMe(string fname)
		{
			// check the name
			if (Name.Equals(fname, StringComparison.OrdinalIgnoreCase)) {
				return true;
			}
			// other possibility is that native name matches instead
			if ((_nativename != null) && _nativename.Equals(fname, StringComparison.OrdinalIgnoreCase)) {
				return true;
			}
			return false;
		}

		public CKFieldType FieldType {
			get {
				return _type;
			}
		}

		// when coming back from the UI side, can mark fields as to be displayed, 
		public bool Display {
			get {

				// if we don't know the type, see if we can find it out
				CKFieldDef.CKFieldValueType thetype = _def.Type;
				if (thetype == CKFieldDef.CKFieldValueType.Undefined) {
					thetype = CKFieldDef.GetFieldValueType(Name, _type, _item, _kmap);
				} 

				// go to the right kind of custom field(ignore the rest)
				bool used = false;
				switch(_type) {
					case CKFieldType.CustomProperty:
						if (_item != null) {
							used = _def.GetFieldIsUsed(Name, _type, _item, null);
						} else if (_kmap != null) {
							used = _def.GetFieldIsUsed(Name, _type, null, _kmap);
						}
						break;
				}

				return used && _display;
			}

			// changing the underlying value for display
			set {
				_display = value;
			}
		}

		public Boolean ShowInTooltip {
			get {

				// if we don't know the type, see if we can find it out
				CKFieldDef.CKFieldValueType thetype = _def.Type;
				if (thetype == CKFieldDef.CKFieldValueType.Undefined) {
					thetype = CKFieldDef.GetFieldValueType(Name, _type, _item, _kmap);
				} 

				// go to the right kind of custom field(ignore the rest)
				switch(_type) {
					case CKFieldType.CustomProperty:
						return true;
					case CKFieldType.DMSMetadata:
						return false;
				}
				return false;
			}
		}


		// return the value of the field
		public object Value {
			get {

				// if we don't know the type, see if we can find it out
				CKFieldDef.CKFieldValueType thetype = _def.Type;
				if (thetype == CKFieldDef.CKFieldValueType.Undefined) {
					thetype = CKFieldDef.GetFieldValueType(Name, _type, _item, _kmap);
				} 

				object thevalue = null;
				// go to the right kind of custom field(ignore the rest)
				switch(_type) {
					case CKFieldType.CustomProperty:
						if (_item != null) {
							thevalue = _item.get_CustomAttribute(Name);
						} else if (_kmap != null) {
							thevalue = _kmap.get_CustomAttribute(Name);
						}
						break;
					case CKFieldType.FileProperty:
						// we need to know the native name for managed item COM attributes
						if (_item != null) {
							thevalue = _item[_nativename];
						} else if (_ckkmap != null) {
							thevalue = _ckkmap.FindKMapAttribute(Name);
						} else if (_ckitem != null) {
							thevalue = _ckitem.FindItemAttribute(Name);
						} else {
							thevalue = "";
						}
						break;
					case CKFieldType.DMSMetadata:
						thevalue = _metafield.Value;
						break;
				}

				// default values which don't mess with the Correlate
				// server set properties, which are always null if they are 
				// not actually there.  For example, not many Correlate 
				// items or Kmaps have a "Title" attribute. You can't put 
				// creating a NULL value into a box in either WPF or Windows
				switch (thetype) {
					case CKFieldDef.CKFieldValueType.Text:
						if (thevalue != null) {
							if (!thevalue.GetType().IsArray) {
								thevalue = thevalue.ToString();
							}
						} else {
							thevalue = "";
						}
						break;
					case CKFieldDef.CKFieldValueType.Bool:
						string trans = "False";
						if (thevalue != null) {
							trans = thevalue.ToString();
						}
						if (trans == "True") {
							thevalue = true;
						} else {
							thevalue = false;
						}
						break;
					case CKFieldDef.CKFieldValueType.List:
						if ((thevalue != null) && (thevalue.ToString() != "")) {
							CKFieldDef.GetFieldDefinition(_item, _kmap, Name);
						} else {
							thevalue = "";
						}
						break;
					case CKFieldDef.CKFieldValueType.Number:
						if (thevalue == null) {
							thevalue = 0;
						}
						break;
					case CKFieldDef.CKFieldValueType.Date:
						if ((thevalue != null) && (!thevalue.Equals(""))) {
							DateTime dt = Convert.ToDateTime(thevalue);
							thevalue = dt.Date.ToShortDateString();
						} else {
							thevalue = "";
						}
						break;
					case CKFieldDef.CKFieldValueType.Time:
						if ((thevalue != null) && (!thevalue.Equals(""))) {
							DateTime dt = Convert.ToDateTime(thevalue);
							thevalue = dt.TimeOfDay.ToString();
						} else {
							thevalue = "";
						}
						break;
					case CKFieldDef.CKFieldValueType.DateTime:
						if ((thevalue != null) && (!thevalue.Equals(""))) {
							DateTime dt = Convert.ToDateTime(thevalue);
							thevalue = dt.Date.ToLongDateString();
						} else {
							thevalue = "";
						}
						break;
					default:
						if (thevalue == null) {
							thevalue = "";
						}
						break;
				}
				return thevalue;
			}
		
			set {
				// if we don't know the type, see if we can find it out
				CKFieldDef.CKFieldValueType thetype = _def.Type;
				if (thetype == CKFieldDef.CKFieldValueType.Undefined) {
					thetype = CKFieldDef.GetFieldValueType(Name, _type, _item, _kmap);
				} 

				// the final value we want to store
				Object newvalue = null;

				// tidy up the input first
				switch (thetype) {
					case CKFieldDef.CKFieldValueType.Text:
						if (value != null) {
							// metadata stores arrays for multiline, so an array is kept as it is
							if (_type == CKFieldType.DMSMetadata) {
								if (!value.GetType().IsArray) {
									newvalue = value.ToString();
								} else {
									newvalue = value;
								}
							} else {
								newvalue = value.ToString();
							}
						} else {
							newvalue = "";
						}
						break;
					case CKFieldDef.CKFieldValueType.Bool:
						if (value != null) {
							newvalue = Convert.ToBoolean(value);
						} else {
							newvalue = false;
						}
						break;
					case CKFieldDef.CKFieldValueType.List:
						newvalue = value;
						break;
					case CKFieldDef.CKFieldValueType.Number:
						if (value != null) {
							newvalue = value;
						} else {
							newvalue = 0;
						}
						break;
					case CKFieldDef.CKFieldValueType.Date:
						if (value != null) {
							try {
								DateTime t = Convert.ToDateTime(value);
								newvalue = t.Date.ToShortDateString();
							} catch(Exception ex) {
								CKLog.Log(CKLog.CKLogType.Debug, "CKField", "Value(Set DateTime)", "ERROR: " + ex.Message);
								newvalue = "";
							}
						} else {
							newvalue = "";
						}
						break;
					case CKFieldDef.CKFieldValueType.Time:
						if (value != null) {
							try {
								DateTime t = Convert.ToDateTime(value);
								newvalue = t.TimeOfDay.ToString();
							} catch(Exception ex) {
								CKLog.Log(CKLog.CKLogType.Debug, "CKField", "Value(Set DateTime)", "ERROR: " + ex.Message);
								newvalue = "";
							}
						} else {
							newvalue = "";
						}
						break;
					case CKFieldDef.CKFieldValueType.DateTime:
						if (value != null) {
							try {
								DateTime t = Convert.ToDateTime(value);
								newvalue = t.Date.ToShortDateString();
							} catch(Exception ex) {
								CKLog.Log(CKLog.CKLogType.Debug, "CKField", "Value(Set DateTime)", "ERROR: " + ex.Message);
								newvalue = "";
							}
						} else {
							newvalue = "";
						}
						break;
				}

				// go to the right kind of custom field(ignore the rest)
				switch(_type) {
					case CKFieldType.CustomProperty:
						if (_item != null) {
							_item.set_CustomAttribute(Name, newvalue);
						} else if (_kmap != null) {
							_kmap.set_CustomAttribute(Name, newvalue);
						}
						break;
					case CKFieldType.DMSMetadata:
						_metafield.Value = newvalue;
						break;
						// we cannot do anything about these type of fields yet
					case CKFieldType.FileProperty:
						break;
				}
			}
		}

		public override string ToString()
		{
			if (Value != null) {
				return Value.ToString();
			}
			return "";
		}

		// validate a particular value against this metadata
		public string Validate()
		{
			string result = "";

			if (_metafielddef.Type == CrMetadataType.CrMDT_Real) {
				// makes no sense to validate something that is default
				return "VALUE_OK";
			}

			if (_metafielddef.Type == CrMetadataType.CrMDT_StringArray) {
				// String arrays are also considered default
				return "VALUE_OK";
			}

			string endmsg = "ENDCHECK";
			object res = _metafielddef.Validate(
				endmsg, _metafield as CorAxMetadataField, _metafielddef as CorAxMetadataFieldDef);

			string errortxt = res.ToString();
			switch (errortxt) {
				case "0":			// CrVR_Ok:
					result = "VALUE_OK";
					break;
				case "1":			// CrVR_RequiredField:
					result = "FIELD_REQUIRED";
					break;
				case "256":			// CrVR_NotInRange
					result = "VALUE_NOT_IN_RANGE";
					break;
				case "4096":		// CrVR_TypeNotValid:
					result = "TYPE_NOT_VALID";
					break;
				case "268435456":	// CrVR_UnknownError
					result = "UNKNOWN_ERROR";
					break;
				default:
					result = "UNSUPPORTED_ERROR";
					break;
			}
			return result;
		}
	}

	public class PasswordScrambler {
		const char cEndOfLenght='#';

		// Constructor
		private PasswordScrambler() {}

		/// <summary>
		/// This function returns a scrambled version of the password, due to the nature of the scrambler
		/// you should always scramble the plain password when you need an encrypted password
		/// </summary>
		/// <param name="strPlainPassword">That's the original password, as a plain string</param>
		/// <param name="strKey">That's the key to use for the encryption</param>
		/// <param name="iMinLenght">This is will force the encrypted array to be atleast a certain lenght</param>
		/// <returns>an encrypted string, good for storing in XML files</returns>
		public static string Scramble(string strPlainPassword,string strKey, int iMinLenght)
		{
			if(strPlainPassword.Length > iMinLenght)
			{
				iMinLenght=strPlainPassword.Length;
			}

			System.Text.StringBuilder sbPassword=new System.Text.StringBuilder(iMinLenght+12);	// 12 because max int takes 11 chars
			sbPassword.Append(strPlainPassword.Length.ToString());
			sbPassword.Append(cEndOfLenght);
			sbPassword.Append(strPlainPassword);


			Random random=new Random();
			for(int i=strPlainPassword.Length; i<=iMinLenght; i++)
			{
				sbPassword.Append((char)random.Next(0,65535));
			}

			byte[] aPassword=System.Text.Encoding.UTF8.GetBytes(sbPassword.ToString());
			byte[] aKey=System.Text.Encoding.UTF8.GetBytes(strKey);

			byte[] rgbPassword=XORByteArrays(aPassword,aKey);

			System.Text.StringBuilder sbEncrypedBase64=new System.Text.StringBuilder(rgbPassword.Length*2); // a rough upper bound estimation

			System.IO.StringWriter strWriter=new System.IO.StringWriter(sbEncrypedBase64);
			System.Xml.XmlTextWriter xmlWriter = new XmlTextWriter(strWriter);
			xmlWriter.WriteBase64(rgbPassword, 0, rgbPassword.Length);
			xmlWriter.Flush();

			return sbEncrypedBase64.ToString();		
		}


		/// <summary>
		/// This function returns the plain password from the base64 encoded scrambled password.
		/// Supports n lenght passwords
		/// </summary>
		/// <param name="strEncryptedPassword">the scrambled version, basicly a base64 encoded of a crypted UTF-8 encoded string, with the lenght as the lead. This is the same as returned by the scramble function</param>
		/// <param name="strKey">That's the key to use for the encryption</param>
		public static string Unscramble(string strEncryptedPassword,string strKey)
		{
			System.IO.StringReader strReader=new System.IO.StringReader("<b64>"+strEncryptedPassword+"</b64>");
			XmlTextReader xmlReader = new XmlTextReader(strReader);
			byte[] rgbEncrypedPassword=new byte[strEncryptedPassword.Length];

			while (xmlReader.Name!="b64")
				xmlReader.Read();

			xmlReader.ReadBase64(rgbEncrypedPassword, 0, rgbEncrypedPassword.Length);

			byte[] aKey=System.Text.Encoding.UTF8.GetBytes(strKey);
			byte[] rgbEncodedUTF8Array=XORByteArrays(rgbEncrypedPassword, aKey);

			char[] rgbEncodedUTF8Chars=new char[rgbEncodedUTF8Array.Length];
			System.Text.Encoding.UTF8.GetDecoder().GetChars(rgbEncodedUTF8Array,0, rgbEncodedUTF8Array.Length, rgbEncodedUTF8Chars,0);
			
			int i;
			for(i=0; i < rgbEncodedUTF8Chars.Length && rgbEncodedUTF8Chars[i]!=cEndOfLenght; i++)
			{
				if(!char.IsDigit(rgbEncodedUTF8Chars[i]))
					throw new ArgumentException("Encryped string did not decode to valid format", "strEncryptedPassword");
			}
			if(i >= rgbEncodedUTF8Chars.Length || rgbEncodedUTF8Chars[i]!=cEndOfLenght)
				throw new ArgumentException("Encryped string did not decode to valid format", "strEncryptedPassword");

			
			int iPasswordLenght=int.Parse(new string(rgbEncodedUTF8Chars,0,i));

			return new string(rgbEncodedUTF8Chars,i+1,iPasswordLenght);
		}


		/// <summary>
		/// XOR two arrays together (like a mask)
		/// if the keyLenght < Array lenght, will laps
		/// </summary>
		/// <param name="a1">Array to rap</param>
		/// <param name="a2">Array to wrap around a1</param>
		/// <returns>The XOR:ed array</returns>
		private static byte[] XORByteArrays(byte[] a1,byte[] a2)
		{
			int iArray1Lenght=a1.Length;
			int iArray2Lenght=a2.Length;

			byte[] result=new byte[iArray1Lenght];

			int j=0;
			for(int i=0; i < iArray1Lenght; i++)
			{
				result[i]=Convert.ToByte(a1[i] ^ a2[j]);

				j++;
				if(j>=iArray2Lenght)
				{
					j=0;
				}
			}
			return result;
		}
	}
}
