using System.IO;
using UnityEngine;
using JsonFx.Json;

public class LevelLoader : MonoBehaviour
{
	public static T ParserDataFromTxtFile<T>(string from_file_txt)
	{

		// Path is relative to a Resources folder without extension; a missing asset leaves ta null
		// and throws.
		TextAsset ta = Resources.Load(from_file_txt, typeof(TextAsset)) as TextAsset;
		
		T dataObj = JsonReader.Deserialize<T>(ta.text);

		return dataObj;
	}

	/// <summary>
	/// Reads a whole file from disk; an exception while reading skips Close and leaves the reader
	/// open.
	/// </summary>
	public static T ParserDataOnDisk<T>(string file)
	{
		StreamReader sr = new StreamReader(file);
		string jsonString = sr.ReadToEnd();
		sr.Close();
		T dataObj = JsonReader.Deserialize<T>(jsonString);  
		
		return dataObj;
	}

	public static string ExportDataString<T>(T inputDataObj)
	{
		string exportString = JsonWriter.Serialize(inputDataObj);
		return exportString;
	}

	public static T ParserDataFromJsonString<T>(string json)
	{
		T dataObj = JsonReader.Deserialize<T>(json);
		return dataObj;
	}
}
