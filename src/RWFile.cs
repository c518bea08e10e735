/*
 * Writes objects as XML strings to a file under the directory given to the constructor, and reads
 * them back. Save opens the file on its first call and writes one serialized object per call until
 * closeSave. Load opens a reader on its first call and deserializes the next line on each call
 * until closeLoad. The type to read back comes from the sample object passed to Load. Load reads a
 * single line, so each record must be written on one line.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
// This script is helper.
// Save as XML using as UTF8 File format.

[System.Serializable]
public class RWFile
{
	// Variable //
	private string _FileLocation;
	private StreamWriter streamWriter;
	private FileInfo fileInfo;
	private StreamReader streamReader;	
	// Setup File Locaton
	public RWFile(string path)
	{
		_FileLocation = path;
	}
	// Save File
	public virtual void Save(object data, string _FileName)
	{
		// A null fileInfo means no writer is open. CreateText creates or overwrites the file, so
		// the first Save after closeSave starts the file again from empty.
		if ( null == fileInfo )
		{
			fileInfo = new FileInfo (_FileLocation + "/" + _FileName);
            streamWriter = fileInfo.CreateText();
		}
        object xmlized = SerializeObject(data);
        streamWriter.WriteLine(xmlized);

	}
	// Close Saveing File
	public virtual void closeSave()
	{
		streamWriter.Close ();
		// Clearing fileInfo makes the next Save reopen the file.
		fileInfo = null;
	}
	// Load File
	public virtual object Load(object data, string _FileName)
	{
		FileInfo fil = new FileInfo (_FileLocation + "/" + _FileName);
		// If the file is missing, Load returns null without opening a reader.
		if (!fil.Exists )
			return null;
		// The reader stays open across calls, so each Load returns the next line. _FileName is
		// only used to open the file, until closeLoad resets the reader.
		if (streamReader == null)
			streamReader = File.OpenText (_FileLocation + "/" + _FileName);		
		string s = streamReader.ReadLine ();
		object obj = DeserializeObject (s,data);
		return obj;
	}
	// Close Loading File
	public virtual void closeLoad()
	{
		streamReader.Close ();
		streamReader = null;
	}
	// Extension //
	public virtual string UTF8ByteArrayToString(byte []characters)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		string constructedString = encoding.GetString(characters);
		return constructedString;
	}

	public virtual byte[] StringToUTF8ByteArray(string pXmlString)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		byte[] byteArray = encoding.GetBytes(pXmlString);
		return byteArray;
	}
	
	public virtual string SerializeObject(object pObject)
    {
		string XmlizedString = null;
		MemoryStream memoryStream = new MemoryStream ();
        XmlSerializer xs = new XmlSerializer(pObject.GetType());
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		xs.Serialize (xmlTextWriter, pObject);
		// BaseStream is the MemoryStream that the writer was built on. Its bytes hold the finished
		// XML document.
		memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
		XmlizedString = UTF8ByteArrayToString (memoryStream.ToArray ());
        return XmlizedString;
    }
	
	public virtual object DeserializeObject(string pXmlizedString,object pObject)
    {
		XmlSerializer xs = new XmlSerializer(pObject.GetType());
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		XmlTextWriter xmlTextWriter = new XmlTextWriter (memoryStream, Encoding.UTF8);
		// Deserializes from the bytes of the string into an object of the sample's runtime type.
		return xs.Deserialize (memoryStream);
    }

}
