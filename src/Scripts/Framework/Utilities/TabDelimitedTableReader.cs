using System.Collections.Generic;

public class TabDelimitedTableReader
{
	private readonly List<string[]> _rows = new List<string[]>();

	public TabDelimitedTableReader(string text)
	{
		foreach (string line in text.Split('\n'))
		{
			_rows.Add(line.TrimEnd('\r').Split('\t'));
		}
		while (_rows.Count > 0 && _rows[_rows.Count - 1].Length == 1 && _rows[_rows.Count - 1][0].Length == 0)
		{
			_rows.RemoveAt(_rows.Count - 1);
		}
	}

	public int rowCount
	{
		get { return _rows.Count; }
	}

	public string[] GetRow(int row)
	{
		return _rows[row];
	}
}
