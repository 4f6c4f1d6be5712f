/*
 * Static helpers that turn JSON into a type T with JsonFx, from either a Resources text asset or a
 * raw string, and turn objects back into a JSON string.
 */
using JsonFx.Json;
using UnityEngine;

public class JsonUtils {

    public static T ParserDataFromTxtFile<T>(string from_file_txt) {
        //Read
        TextAsset textAsset = Resources.Load(from_file_txt, typeof(TextAsset)) as TextAsset;
        //Deserialize
        return JsonReader.Deserialize<T>(textAsset.text);
    }
	
	public static string ExportDataString<T>(T inputDataObj) {
        return JsonWriter.Serialize(inputDataObj);
    }

    public static T ParserDataFromJsonString<T>(string json) {
        return JsonReader.Deserialize<T>(json);
    }
}
