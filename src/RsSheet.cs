using System;
using System.Collections.Generic;
using System.IO;

namespace Evlelia
{

/// <summary>
/// A loaded workbook. The workbook is a folder holding one tab-separated text a sheet, "name.tsv"
/// for the sheet "name"; the sheets come in the ordinal order of their file names. A line is a row and the
/// tabs split it into cells from column A on; "\n" written inside a cell is a line break.
/// </summary>
public class RsSheet : RsResource
{
	private ExcelData	f_excelData	= new ExcelData();
	
	public RsSheet(string directoryPath)
	{
		string[] sheets = Directory.GetFiles(directoryPath, "*.tsv");
		Array.Sort(sheets, string.CompareOrdinal);
		List<string[]>[] rows = new List<string[]>[sheets.Length];
		f_excelData.startIndexes = new int[sheets.Length];
		f_excelData.cellMaxes = new int[sheets.Length];
		f_excelData.rowMaxes = new int[sheets.Length];
		
		int cellCount = 0;
		for (int i = 0; i < sheets.Length; i++)
		{
			rows[i] = ReadRows(System.IO.File.ReadAllText(sheets[i], System.Text.Encoding.UTF8));
			int cellMax = 0;
			foreach (string[] cells in rows[i])
			{
				cellMax = Math.Max(cellMax, cells.Length);
			}
			f_excelData.sheetNames.Add(Path.GetFileNameWithoutExtension(sheets[i]));
			f_excelData.startIndexes[i] = cellCount;
			f_excelData.cellMaxes[i] = cellMax;
			f_excelData.rowMaxes[i] = rows[i].Count;
			cellCount += cellMax * rows[i].Count;
		}
		
		f_excelData.cellDatas = new string[cellCount];
		f_excelData.cellColors = new int[cellCount];
		for (int i = 0; i < sheets.Length; i++)
		{
			for (int row = 0; row < rows[i].Count; row++)
			{
				string[] cells = rows[i][row];
				int index = f_excelData.startIndexes[i] + row * f_excelData.cellMaxes[i];
				for (int column = 0; column < f_excelData.cellMaxes[i]; column++)
				{
					f_excelData.cellDatas[index + column] = (column < cells.Length) ? cells[column] : null;
					f_excelData.cellColors[index + column] = Sheet.COLOR_NO_DEFAULT;
				}
			}
		}
	}
	
	public ExcelData GetExcelData()
	{
		return f_excelData;
	}
	
	private static List<string[]> ReadRows(string text)
	{
		List<string[]> rows = new List<string[]>();
		string[] lines = text.Replace("\r\n", "\n").Split('\n');
		// The line break that ends the last row makes no row of its own.
		int lineCount = (lines[lines.Length - 1].Length == 0) ? lines.Length - 1 : lines.Length;
		for (int i = 0; i < lineCount; i++)
		{
			string[] cells = lines[i].Split('\t');
			for (int j = 0; j < cells.Length; j++)
			{
				cells[j] = cells[j].Replace("\\n", "\n");
			}
			rows.Add(cells);
		}
		return rows;
	}
}

}
