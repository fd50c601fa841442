using System.Collections.Generic;
using System.IO;

/// <summary>
/// Reads a comma-separated text file into rows; row 0 is the header.
/// </summary>
public class CSV {
	static CSV csv;
	List<string[]> arrayData = new List<string[]> ();

	public static CSV GetInstance () {
		if (csv == null) {
			csv = new CSV ();
		}
		return csv;
	}

	public void loadFile (string path, string fileName) {
		arrayData.Clear ();
		foreach (string line in File.ReadAllLines (Path.Combine (path, fileName))) {
			arrayData.Add (line.Split (','));
		}
	}

	public string getString (int row, int col) {
		return arrayData [row] [col];
	}
}
