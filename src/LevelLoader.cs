/*
 * Uses JsonFx to deserialize JSON into a requested type from a Resources text asset, a file on
 * disk or a string, and to serialize an object back to a JSON string.
 */
using System.IO;
using UnityEngine;
using JsonFx.Json;

public class LevelLoader : MonoBehaviour
{
	public static T ParserDataFromTxtFile<T>(string from_file_txt)
	{

		// Resources.Load paths are relative to a Resources folder; the 'as' cast yields null if
		// the asset is not text.
		TextAsset ta = Resources.Load(from_file_txt, typeof(TextAsset)) as TextAsset;
		
		return JsonReader.Deserialize<T>(ta.text);
	}

	public static T ParserDataOnDisk<T>(string file)
	{
		StreamReader sr = new StreamReader(file);
		string jsonString = sr.ReadToEnd();
		sr.Close();
		return JsonReader.Deserialize<T>(jsonString);
	}

	public static string ExportDataString<T>(T inputDataObj)
	{
		return JsonWriter.Serialize(inputDataObj);
	}

	public static T ParserDataFromJsonString<T>(string json)
	{
		return JsonReader.Deserialize<T>(json);
	}
}
