/*
 * Reads cell text, numbers and background color numbers from spreadsheet data that SetData fetches
 * by file name. Each sheet is stored in shared flat arrays: its cells start at startIndexes[sheet]
 * and run row by row, cellMaxes[sheet] cells per row, so cell (column, row) sits at start + row *
 * cellMax + column. Sheet numbers are turned into names and names back into numbers, and a null or
 * unknown name falls back to sheet 0. With no data or a cell past the last row or column, text
 * lookups give null, numbers 0 and colors -1.
 */
using UnityEngine;

namespace Evlelia {
////////////////////////////////////////////////////////////////////////////////
/// シートデータ
////////////////////////////////////////////////////////////////////////////////
public class Sheet {

////////////////////////////////////////////////////////////////////////////////
// 定数

public const int COLOR_NO_BLACK   =  8;         /// 色No.黒
public const int COLOR_NO_WHITE   =  9;         /// 色No.白
public const int COLOR_NO_RED     = 10;         /// 色No.赤
public const int COLOR_NO_BLUE    = 12;         /// 色No.青
public const int COLOR_NO_YELLOW  = 13;         /// 色No.黄
public const int COLOR_NO_BROWN   = 16;         /// 色No.茶
public const int COLOR_NO_GREEN   = 17;         /// 色No.緑
public const int COLOR_NO_PURPLE  = 20;         /// 色No.紫
public const int COLOR_NO_ORANGE  = 53;         /// 色No.橙
public const int COLOR_NO_DEFAULT = 64;         /// 色No.標準


////////////////////////////////////////////////////////////////////////////////
// メンバ変数

/// シートデータ
private ExcelData    f_excelData     = null;


////////////////////////////////////////////////////////////////////////////////
// メンバ関数

/// データの設定
public virtual void SetData(string fileName) {
    // データを取得
    RsSheet rsSheet = Resource.GetInstance().GetRsSheet(fileName);
    // If the resource is missing, any data loaded earlier stays in place.
    if (rsSheet != null) {
        this.f_excelData = rsSheet.GetExcelData();
    }
}

/// 文字列の取得（セルアドレス指定）
public virtual string GetString(string cell) {
    // The literal 0 selects the sheet-number overload, so this reads the first sheet.
    return GetString(cell, 0);   
}

/// 文字列の取得（シート番号指定）
public string GetString(string cell, int sheetNo = 0) {
    return GetString(cell, GetSheetName(sheetNo));
}

/// 文字列の取得（シート名指定）
public string GetString(string cell, string sheetName) {
    // データ存在チェック
    if (this.f_excelData != null) {
        string column = string.Empty;
        int row = 0;
        // Splits at the first digit: "B3" gives column "B" and row 3. Text with no digit leaves
        // the column empty and the row 0, which the range check below rejects.
        for (int i = 0; i < cell.Length; i ++) {
            if (char.IsNumber(cell[i])) {
                column = cell.Substring(0, i);
                row = int.Parse(cell.Substring(i));
                break;
            }
        }
        int sheetNo = GetSheetNo(sheetName);
        int convertedColumn = GetColumnToNumber(column);
        // The address form is 1-based: "B3" on a sheet with 5 columns starting at index 0 gives 0
        // + 2*5 + 2 - 1 = 11, the same cell as GetString(1, 2).
        int targetIndex
            = (this.f_excelData.startIndexes[sheetNo]
                + (row - 1) * this.f_excelData.cellMaxes[sheetNo])
                + convertedColumn - 1;
        // The index is computed first, but the array is read only after the bounds tests pass,
        // because && short-circuits.
        if (1 <= convertedColumn
         && convertedColumn <= this.f_excelData.cellMaxes[sheetNo]
         && 1 <= row
         && row <= f_excelData.rowMaxes[sheetNo]
         && this.f_excelData.cellDatas[targetIndex] != null) {
           return this.f_excelData.cellDatas[targetIndex];
        }
    }

    return null;
}

/// 文字列の取得（セル位置指定）
public virtual string GetString(int column, int row) {
    return GetString(column, row, 0);
}

/// 文字列の取得（シート番号指定）
public string GetString(int column, int row, int sheetNo) {
    return GetString(column, row, GetSheetName(sheetNo));
}

/// 文字列の取得（シート名指定）
public string GetString(int column, int row, string sheetName) {
    // データ存在チェック
    if (this.f_excelData != null) {
        int sheetNo = GetSheetNo(sheetName);
        // Zero-based column and row, so (1, 2) is cell B3.
        int targetIndex
            = (this.f_excelData.startIndexes[sheetNo] + (row * this.f_excelData.cellMaxes[sheetNo]))
                + column;
        if (column < f_excelData.cellMaxes[sheetNo]
         && row < f_excelData.rowMaxes[sheetNo]
         && f_excelData.cellDatas[targetIndex] != null) {
           return this.f_excelData.cellDatas[targetIndex];
        }
    }

    return null;
}

/// 整数値の取得（セル位置指定）
public virtual int GetInteger(int column, int row) {
    return GetInteger(column, row, 0);
}

/// 整数値の取得（シート番号指定）
public int GetInteger(int column, int row, int sheetNo) {
    return GetInteger(column, row, GetSheetName(sheetNo));
}

/// 整数値の取得（シート名指定）
public int GetInteger(int column, int row, string sheetName) {
    string cellText = GetString(column, row, sheetName);
    int val = 0;

    // 整数に変換
    if (cellText != null) {
        // Empty, missing or non-integer text yields 0, the same as a cell holding "0".
        if (int.TryParse(cellText, out val)) {
            return val;
        }
    }

    return val;
} 

/// 実数値の取得（セル位置指定）
public virtual float GetFloat(int column, int row) {
    return GetFloat(column, row, 0);
}

/// 実数値の取得（シート番号指定）
public float GetFloat(int column, int row, int sheetNo) {
    return GetFloat(column, row, GetSheetName(sheetNo));
}

/// 実数値の取得（シート名指定）
public float GetFloat(int column, int row, string sheetName) {
    string cellText = GetString(column, row, sheetName);
    float val = 0.0f;

    // 実数に変換
    if (cellText != null) {
        // float.TryParse uses the current culture's number format; failure yields 0.
        if (float.TryParse(cellText, out val)) {
            return val;
        }
    }

    return val;
} 

/// 値が存在するかを取得（セル位置指定）
public virtual bool IsEmpty(int column, int row) {
    return IsEmpty(column, row, 0);
}

/// 値が存在するかを取得（シート番号指定）
public bool IsEmpty(int column, int row, int sheetNo) {
    return IsEmpty(column, row, GetSheetName(sheetNo));
}

/// 値が存在するかを取得（シート名指定）
public bool IsEmpty(int column, int row, string sheetName) {
    string cellText = GetString(column, row, sheetName);
    // Text made only of spaces counts as not empty.
    if (cellText == null || cellText == string.Empty) {
        return true;
    }

    return false;
}

/// 背景色を取得（シート番号指定）
public int GetBgColorNo(int column, int row, int sheetNo = 0) {
    return GetBgColorNo(column, row, GetSheetName(sheetNo));
}

/// 背景色を取得（シート名指定）
public int GetBgColorNo(int column, int row, string sheetName) {
    // データ存在チェック
    if (this.f_excelData != null) {
        int sheetNo = GetSheetNo(sheetName);
        int targetIndex
            = (f_excelData.startIndexes[sheetNo] + (row * f_excelData.cellMaxes[sheetNo]))
                + column;
        if (column < f_excelData.cellMaxes[sheetNo]
         && row < f_excelData.rowMaxes[sheetNo]) {
           // Color numbers are returned as stored; -1 means no data or out of range, which sets it
           // apart from the COLOR_NO values.
           return this.f_excelData.cellColors[targetIndex];
        }
    }

    return -1;
}

/// 最大カラム数を取得
public virtual int GetColumnMax() {
    // A null name resolves to sheet 0.
    return GetColumnMax(null);
}

/// 最大カラム数を取得
public int GetColumnMax(string sheetName) {
    // データ存在チェック
    if (this.f_excelData != null) {
        int sheetNo = GetSheetNo(sheetName);
        return f_excelData.cellMaxes[sheetNo];
    }

    return 0;
}

/// 最大行数を取得
public virtual int GetRowMax() {
    return GetRowMax(null);
}

/// 最大行数を取得
public int GetRowMax(string sheetName) {
    // データ存在チェック
    if (this.f_excelData != null) {
        int sheetNo = GetSheetNo(sheetName);
        return f_excelData.rowMaxes[sheetNo];
    }

    return 0;
}

/// シート番号を取得する
public int GetSheetNo(string sheetName = null) {
    int sheetNo = 0;
    if (this.f_excelData != null && sheetName != null) {
        for (int i = 0; i < f_excelData.sheetNames.Count; i ++) {
            // The first sheet with that name wins; an unmatched name keeps sheetNo 0 rather than
            // failing.
            if (sheetName == f_excelData.sheetNames[i]) {
                sheetNo = i;
                break;
            }
        }
    }

    return sheetNo;
}

/// シート名を取得する
public string GetSheetName(int sheetNo) {
    if (this.f_excelData != null
     && 0 <= sheetNo
     && sheetNo < f_excelData.sheetNames.Count) {
        return f_excelData.sheetNames[sheetNo];
    }

    return null;
}

/// カラム名を数値に変換する
public virtual int GetColumnToNumber(string columnName) {
    int val = 0;
    if (string.IsNullOrEmpty(columnName)) {
        return val;
    }

    char[] columns = columnName.ToCharArray();
    int power = columnName.Length - 1;
    foreach (char columnChar in columns) {
        // Uppercase only: 'A' maps to 1 and 'Z' to 26. Any other character, lowercase included,
        // makes the whole name 0.
        int columnAlphabet = columnChar - ('A' - 1);
        if (columnAlphabet < 1 || columnAlphabet > 26) {
            return 0;
        }

        // Base 26 with no zero digit: "AB" is 1*26 + 2 = 28, and "Z" is 26.
        val += (columnAlphabet * (int)Mathf.Pow(26, power--));
    }

    return val;
}

/// シート数を取得する
public virtual int GetSheetCount() {
    if (this.f_excelData != null) {
        return this.f_excelData.sheetNames.Count;
    }

    return 0;
}

}
}
