using System.Collections.Generic;

namespace Evlelia
{

/// <summary>
/// The cells of one workbook, every sheet laid out in one flat array: a sheet starts at its start
/// index and holds rowMax rows of cellMax cells each, row by row. A cell the sheet leaves out is
/// null.
/// </summary>
public class ExcelData
{
	public List<string>	sheetNames		= new List<string>();
	public int[]		startIndexes	= new int[0];
	public int[]		cellMaxes		= new int[0];
	public int[]		rowMaxes		= new int[0];
	public string[]		cellDatas		= new string[0];
	public int[]		cellColors		= new int[0];
}

}
