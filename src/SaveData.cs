/*
 * Packs save values into one fixed-size byte buffer and unpacks them again through a shared cursor
 * that each write and read advances, so fields must be read back in the same order and sizes they
 * were written. Numbers are stored low byte first, bools as one byte and chars as two, and each
 * Crypt wrapper overload unwraps to, or wraps from, the plain form. The last eight bytes of the
 * buffer hold the encryption key and then a checksum of all earlier bytes. Encrypt rotates every
 * block but the last, so key and checksum pass through unchanged, and Decrypt undoes the rotation
 * in place.
 */
using UnityEngine;

namespace Evlelia{
////////////////////////////////////////////////////////////////////////////////
/// セーブタスク
////////////////////////////////////////////////////////////////////////////////
public abstract class SaveData : Object {

////////////////////////////////////////////////////////////////////////////////
// 定数

private const int TEMP_BUFFER_SIZE   = 1024;    /// デフォルト一時バッファサイズ

/// <summary>
/// Modulus applied to each byte-plus-index term in CalcCheckSum, so each term lies in 0..99.
/// </summary>
private const int CHECK_SUM_PRECISION = 100;    /// デフォルトチェックサム精度

/// <summary>
/// Unit that Encrypt and Decrypt move as a whole; the 1024-byte default buffer holds eight such
/// blocks.
/// </summary>
private const int DATA_BLOCK_SIZE   = 128;      /// 1データブロックのサイズ

/// <summary>
/// CalcCheckSum stops this many bytes before the buffer end, which leaves the key and the checksum
/// out of the sum.
/// </summary>
private const int SYSTEM_DATA_OFFSET = 8;       /// システムデータインデックス

/// <summary>
/// The key occupies bytes Length-8 to Length-5.
/// </summary>
private const int ENCRYPT_KEY_OFFSET = 8;       /// 暗号化キーインデックス

/// <summary>
/// The checksum occupies the final four bytes, Length-4 to Length-1, directly after the key.
/// </summary>
private const int CHECK_SUM_OFFSET  = 4;        /// チェックサムインデックス


////////////////////////////////////////////////////////////////////////////////
// メンバフィールド

/// テンポラリバッファのカーソル位置
protected int f_tempBufferCursor = 0;

/// テンポラリバッファのカーソル位置
public int tempBufferCursor {
    // Clamps to 0..size-1, so a value past the end points at the last byte; the Write and Read
    // methods move the field directly and do not apply this clamp.
    set {
        f_tempBufferCursor = value;
        if (f_tempBufferCursor < 0) {
            f_tempBufferCursor = 0;
        } else if (f_tempBufferCursor >= f_tempBufferSize) {
            f_tempBufferCursor = f_tempBufferSize - 1;
        }
    }
    get { return f_tempBufferCursor; }
}

/// テンポラリバッファのサイズ
private int f_tempBufferSize = TEMP_BUFFER_SIZE;

/// テンポラリ書き込み用バッファ
private byte[] f_tempBuffer = new byte[TEMP_BUFFER_SIZE];


////////////////////////////////////////////////////////////////////////////////
// メンバ関数

/// 初期化
public abstract bool Init();

/// セーブ
public abstract bool Save(int option = 0);

/// ロード
public abstract bool Load(int option = 0);

/// 削除
public abstract bool Delete();


////////////////////////////////////////////////////////////////////////////////
/// コンストラクタ
protected SaveData(){ }

/// 生成時のコールバック
public override void OnAwake() {
    SetName("SaveData");
}

/// 読み込み
public virtual bool Read() {
    return true;
}

/// byte書き込み
protected void WriteByte(
    byte v,
    bool writeSkipped = false
    ) {
    // 書き込む
    if (!writeSkipped) {
        f_tempBuffer[f_tempBufferCursor] = v;
    }
    // Advances even when the write was skipped, so a caller can step over a field, leave the bytes
    // already there, and keep later fields at the same offsets.
    f_tempBufferCursor ++;
}

/// byte配列書き込み
protected void WriteBytes(
    byte[] v,
    int size,
    bool writeSkipped = false
    ) {
    // 書き込む
    if (v != null) {
        for (int i = 0; i < size; i ++) {
            WriteByte(v[i], writeSkipped);
        }
    } else {
        // A null array moves the cursor by size without touching those bytes, unlike WriteInts,
        // which stores zeros for null.
        f_tempBufferCursor += size;
    }
}

/// byte書き込み
protected void WriteByte(
    CryptByte v,
    bool writeSkipped = false
    ) {
    // 書き込む
    WriteByte(v.value, writeSkipped);
}

/// byte配列書き込み
protected void WriteBytes(
    CryptArray<CryptByte, byte> v,
    bool writeSkipped = false
    ) {
    // 書き込む
    foreach (byte data in v) {
        WriteByte(data, writeSkipped);
    }
}

/// int書き込み
protected void WriteInt(
    int v,
    bool writeSkipped = false
    ) {
    // 書き込む
    if (!writeSkipped) {
        // Low byte first: 0x12345678 is stored as 78 56 34 12 at cursor, cursor+1, cursor+2 and
        // cursor+3.
        f_tempBuffer[f_tempBufferCursor + 0] = (byte)((v >>  0) & 0x00FF);
        f_tempBuffer[f_tempBufferCursor + 1] = (byte)((v >>  8) & 0x00FF);
        f_tempBuffer[f_tempBufferCursor + 2] = (byte)((v >> 16) & 0x00FF);
        f_tempBuffer[f_tempBufferCursor + 3] = (byte)((v >> 24) & 0x00FF);
    }
    f_tempBufferCursor += 4;
}

/// int配列書き込み
protected void WriteInts(
    int[] v,
    int size,
    bool writeSkipped = false
    ) {
    // 書き込む
    if (v != null) {
        for (int i = 0; i < size; i ++) {
            WriteInt(v[i], writeSkipped);
        }
    } else {
        for (int i = 0; i < size; i ++) {
            // With writeSkipped set, the zeros are not stored either; only the cursor moves, by 4
            // per element.
            WriteInt(0, writeSkipped);
        }
    }
}

/// int書き込み
protected void WriteInt(
    CryptInt v,
    bool writeSkipped = false
    ) {
    // 書き込む
    WriteInt(v.value, writeSkipped);
}

/// int配列書き込み
protected void WriteInts(
    CryptArray<CryptInt, int> v,
    bool writeSkipped = false
    ) {
    // 書き込む
    foreach (int data in v) {
        WriteInt(data, writeSkipped);
    }
}

/// long書き込み
protected void WriteLong(
    long v,
    bool writeSkipped = false
    ) {
    // 書き込む
    if (!writeSkipped) {
        // Eight bytes, lowest first, in the order ReadLong rebuilds them.
        f_tempBuffer[f_tempBufferCursor + 0] = (byte)((v >>  0) & 0xFF);
        f_tempBuffer[f_tempBufferCursor + 1] = (byte)((v >>  8) & 0xFF);
        f_tempBuffer[f_tempBufferCursor + 2] = (byte)((v >> 16) & 0xFF);
        f_tempBuffer[f_tempBufferCursor + 3] = (byte)((v >> 24) & 0xFF);
        f_tempBuffer[f_tempBufferCursor + 4] = (byte)((v >> 32) & 0xFF);
        f_tempBuffer[f_tempBufferCursor + 5] = (byte)((v >> 40) & 0xFF);
        f_tempBuffer[f_tempBufferCursor + 6] = (byte)((v >> 48) & 0xFF);
        f_tempBuffer[f_tempBufferCursor + 7] = (byte)((v >> 56) & 0xFF);
    }
    f_tempBufferCursor += 8;
}

/// long配列書き込み
protected void WriteLongs(
    long[] v,
    int size,
    bool writeSkipped = false
    ) {
    // 書き込む
    if (v != null) {
        for (int i = 0; i < size; i ++) {
            WriteLong(v[i], writeSkipped);
        }
    } else {
        for (int i = 0; i < size; i ++) {
            WriteLong(0, writeSkipped);
        }
    }
}

/// long書き込み
protected void WriteLong(
    CryptLong v,
    bool writeSkipped = false
    ) {
    // 書き込む
    WriteLong(v.value, writeSkipped);
}

/// long配列書き込み
protected void WriteLongs(
    CryptArray<CryptLong, long> v,
    bool writeSkipped = false
    ) {
    // 書き込む
    foreach (long data in v) {
        WriteLong(data, writeSkipped);
    }
}

/// bool書き込み
protected void WriteBool(
    bool v,
    bool writeSkipped = false
    ) {
    // 書き込む
    if (!writeSkipped) {
        // Stored as exactly 0x01 or 0x00; ReadBool treats any nonzero byte as true.
        f_tempBuffer[f_tempBufferCursor] = (byte)(v ? 0x01 : 0x00);
    }
    f_tempBufferCursor ++;
}

/// bool配列
protected void WriteBools(
    bool[] v,
    int size,
    bool writeSkipped = false
    ) {
    // 書き込む
    if (v != null) {
        // A null array writes size false values, so the layout stays the same length, like
        // WriteInts.
        for (int i = 0; i < size; i ++) {
            WriteBool(v[i], writeSkipped);
        }
    } else {
        for (int i = 0; i < size; i ++) {
            WriteBool(false, writeSkipped);
        }
    }
}

/// bool書き込み
protected void WriteBool(
    CryptBool v,
    bool writeSkipped = false
    ) {
    // 書き込む
    WriteBool(v.value, writeSkipped);
}

/// bool配列書き込み
protected void WriteBools(
    CryptArray<CryptBool, bool> v,
    bool writeSkipped = false
    ) {
    // 書き込む
    foreach (bool data in v) {
        WriteBool(data, writeSkipped);
    }
}

/// char書き込み
protected void WriteChar(
    char v,
    bool writeSkipped = false
    ) {
    // 書き込む
    if (!writeSkipped) {
        // The UTF-16 code unit is split low byte first, two bytes per char for every character.
        f_tempBuffer[f_tempBufferCursor + 0] = (byte)((v >> 0) & 0x00FF);
        f_tempBuffer[f_tempBufferCursor + 1] = (byte)((v >> 8) & 0x00FF);
    }
    f_tempBufferCursor += 2;
}

/// char配列書き込み
protected void WriteChars(
    char[] v,
    int size,
    bool writeSkipped = false
    ) {
    // 書き込む
    if (v != null) {
        // A null array writes size zero chars, the same as WriteBools.
        for (int i = 0; i < size; i ++) {
            WriteChar(v[i], writeSkipped);
        }
    } else {
        for (int i = 0; i < size; i ++) {
            WriteChar('\0', writeSkipped);
        }
    }
}

/// char書き込み
protected void WriteChar(
    CryptChar c,
    bool writeSkipped = false
    ) {
    // 書き込む
    WriteChar(c.value, writeSkipped);
}

/// char配列書き込み
protected void WriteChars(
    CryptArray<CryptChar, char> v,
    bool writeSkipped = false
    ) {
    // 書き込む
    foreach (char data in v) {
        WriteChar(data, writeSkipped);
    }
}

/// byte読み込み
protected byte ReadByte() {
    // 読み込む
    byte val = f_tempBuffer[f_tempBufferCursor];
    f_tempBufferCursor ++;
    return val;
}

/// byte配列読み込み
protected byte[] ReadBytes(int size) {
    // A size of 0 returns an empty array and leaves the cursor where it was.
    byte[] val = new byte[size];
    for (int i = 0; i < size; i ++) {
        val[i] = ReadByte();
    }

    return val;
}

/// byte読み込み
protected CryptByte ReadByteToEncrypt() {
    // 読み込む
    return new CryptByte(ReadByte());
}

/// byte配列読み込み
protected CryptArray<CryptByte, byte> ReadBytesToEncrypt(int size) {
    CryptArray<CryptByte, byte> val = new CryptArray<CryptByte, byte>(size);
    for (int i = 0; i < size; i ++) {
        val[i] = ReadByte();
    }

    return val;
}

/// int読み込み
protected int ReadInt() {
    // 読み込む
    int val = 0;
    // Reverses WriteInt. The high byte shifted by 24 sets the sign, so bytes FF FF FF FF read back
    // as -1; the additions never carry, because each byte fills its own eight bits.
    val = f_tempBuffer[f_tempBufferCursor + 3] << 24;
    val += f_tempBuffer[f_tempBufferCursor + 2] << 16;
    val += f_tempBuffer[f_tempBufferCursor + 1] << 8;
    val += f_tempBuffer[f_tempBufferCursor + 0];
    f_tempBufferCursor += 4;

    return val;
}

/// int配列読み込み
protected int[] ReadInts(int size) {
    int[] val = new int[size];
    for (int i = 0; i < size; i ++) {
        val[i] = ReadInt();
    }

    return val;
}

/// int読み込み
protected CryptInt ReadIntToEncrypt() {
    // 読み込む
    return new CryptInt(ReadInt());
}

/// int配列読み込み
protected CryptArray<CryptInt, int> ReadIntsToEncrypt(int size) {
    CryptArray<CryptInt, int> val = new CryptArray<CryptInt, int>(size);
    for (int i = 0; i < size; i ++) {
        val[i] = ReadInt();
    }

    return val;
}

/// long読み込み
protected long ReadLong() {
    // 読み込む
    long val = 0;
    // Held as a long so the shift below is done in 64 bits; an int shift by 32 or more would have
    // its count masked to five bits.
    long tmp = 0;
    for (int i = 7; i > -1; i --) {
        tmp = f_tempBuffer[f_tempBufferCursor + i];
        // The & 63 keeps the shift count at 0..56. Byte 7 lands in the top eight bits, so a high
        // byte of 0x80 or more makes the result negative.
        val += tmp << ((i * 8) & 63);
    }
    f_tempBufferCursor += 8;

    return val;
}

/// long配列読み込み
protected long[] ReadLongs(int size) {
    long[] val = new long[size];
    for (int i = 0; i < size; i ++) {
        val[i] = ReadLong();
    }

    return val;
}

/// long読み込み
protected CryptLong ReadLongToEncrypt() {
    // 読み込む
    return new CryptLong(ReadLong());
}

/// long配列読み込み
protected CryptArray<CryptLong, long> ReadLongsToEncrypt(int size) {
    CryptArray<CryptLong, long> val = new CryptArray<CryptLong, long>(size);
    for (int i = 0; i < size; i ++) {
        val[i] = ReadLong();
    }

    return val;
}

/// bool読み込み
protected bool ReadBool() {
    // 読み込む
    bool val = f_tempBuffer[f_tempBufferCursor] != 0x00 ? true : false;
    f_tempBufferCursor ++;

    return val;
}

/// bool配列読み込み
protected bool[] ReadBools(int size) {
    bool[] val = new bool[size];
    for (int i = 0; i < size; i ++) {
        val[i] = ReadBool();
    }

    return val;
}

/// bool読み込み
protected CryptBool ReadBoolToEncrypt() {
    // 読み込む
    return new CryptBool(ReadBool());
}

/// bool配列読み込み
protected CryptArray<CryptBool, bool> ReadBoolsToEncrypt(int size) {
    CryptArray<CryptBool, bool> val = new CryptArray<CryptBool, bool>(size);
    for (int i = 0; i < size; i ++) {
        val[i] = ReadBool();
    }

    return val;
}

/// char配列読み込み
protected char[] ReadChars(int size) {
    char[] val = new char[size];
    for (int i = 0; i < size; i ++) {
        // Reads straight from the buffer rather than through ReadByte. Char i uses bytes cursor+2i
        // (low) and cursor+2i+1 (high), and the cursor moves once, by 2*size, after the loop.
        val[i]  =  (char)f_tempBuffer[f_tempBufferCursor + (i * 2) + 0];
        val[i] += (char)(f_tempBuffer[f_tempBufferCursor + (i * 2) + 1] << 8);
    }
    f_tempBufferCursor += (size * 2);

    return val;
}

/// char配列読み込み
protected CryptArray<CryptChar, char> ReadCharsToEncrypt(int size) {
    return new CryptArray<CryptChar, char>(ReadChars(size));
}

/// テンポラリバッファのカーソル位置を初期化
protected void InitTempBufferCursor() {
    // Reset before a full write pass or a full read pass so that both start at offset 0 and line
    // up field for field.
    f_tempBufferCursor = 0;
}

/// テンポラリバッファを初期化
protected void InitTempBuffer() {
    // The new array is zero-filled, so previous contents, including any array handed in by
    // SetTempBuffer, are dropped; the cursor is not reset.
    f_tempBuffer = null;
    f_tempBuffer = new byte[f_tempBufferSize];
}

/// テンポラリバッファのサイズを設定
protected void SetTempBufferSize(int size) {
    // Resizing reallocates the buffer and discards its contents. Encrypt, Decrypt and the cursor
    // clamp use this size.
    f_tempBufferSize = size;
    InitTempBuffer();
}

/// テンポラリバッファを取得
protected byte[] GetTempBuffer() {
    // Returns the live array, not a copy. After a Decrypt with an odd number of passes,
    // f_tempBuffer is a different array from one fetched before it.
    return f_tempBuffer;
}

/// テンポラリバッファを設定
protected bool SetTempBuffer(byte[] tempbuffer) {
    // バッファサイズ比較
    if (tempbuffer != null) {
        // Keeps the caller's array itself, so later writes land in it; f_tempBufferSize keeps its
        // old value.
        f_tempBuffer = tempbuffer;
        return true;
    }

    return false;
}

/// 転送
protected bool CopyToTempBuffer(byte[] buffer) {
    // バッファサイズ比較
    if (buffer != null && buffer.Length <= f_tempBufferSize) {
        // コピー
        buffer.CopyTo(f_tempBuffer, 0);
        // Bytes past buffer.Length keep their previous values.
        return true;
    }

    // Null input, or input longer than the buffer, copies nothing.
    return false;
}

/// 暗号化
protected byte[] Encrypt(
    int key,
    int swapCount = 1,
    int dataBlockSize = DATA_BLOCK_SIZE
    ) {
    // Blocks 0..blockMax-1 rotate and block blockMax stays fixed. With 1024 bytes and 128-byte
    // blocks, blockMax is 7, so blocks 0 to 6 rotate and block 7, holding key and checksum, stays.
    // The modulo below needs blockMax above zero.
    int blockMax = (f_tempBufferSize / dataBlockSize) - 1;
    byte[] tempBuffer0 = new byte[f_tempBufferSize];
    byte[] tempBuffer1 = new byte[f_tempBufferSize];
    byte[] destBuffer = null;
    int swapSplit = 0;

    // f_tempBuffer is only read; the rotated result is a new array and has to be taken from the
    // return value.
    f_tempBuffer.CopyTo(tempBuffer0, 0);

    for (int i = 0; i < swapCount; i ++) {
        // Pass i rotates left by (key / (i+1)) % blockMax blocks. Key 10 gives a split of 3, so
        // blocks 3..6 move to 0..3 and blocks 0..2 follow at 4..6.
        swapSplit = (key / (i + 1)) % blockMax;
        System.Buffer.BlockCopy(
            tempBuffer0, swapSplit * dataBlockSize,
            tempBuffer1, 0, (blockMax - swapSplit) * dataBlockSize
            );
        System.Buffer.BlockCopy(
            tempBuffer0, 0,
            tempBuffer1, (blockMax - swapSplit) * dataBlockSize,
            swapSplit * dataBlockSize
            );
        // The last block is copied as is, which lets ReadEncryptKey work on the encrypted buffer.
        System.Buffer.BlockCopy(
            tempBuffer0, blockMax * dataBlockSize,
            tempBuffer1, blockMax * dataBlockSize, dataBlockSize
            );
        // Swaps roles so the next pass reads the result just produced; after the loop, tempBuffer0
        // holds the final output.
        destBuffer = tempBuffer0;
        tempBuffer0 = tempBuffer1;
        tempBuffer1 = destBuffer;
    }

    return tempBuffer0;
}

/// 複合化
protected void Decrypt(
    int key,
    int swapCount = 1,
    int dataBlockSize = DATA_BLOCK_SIZE
    ) {
    int blockMax = (f_tempBufferSize / dataBlockSize) - 1;
    byte[] tempBuffer0 = new byte[f_tempBufferSize];
    byte[] destBuffer = null;
    int swapSplit = 0;

    for (int i = 0; i < swapCount; i ++) {
        // Uses the divisors in reverse order of Encrypt (key/swapCount first, key/1 last) and
        // rotates right by the same split, undoing each pass. A split of 3 moves blocks 4..6 back
        // to 0..2 and blocks 0..3 back to 3..6.
        swapSplit = (key / (swapCount - i)) % blockMax;
        System.Buffer.BlockCopy(
            f_tempBuffer, (blockMax - swapSplit) * dataBlockSize,
            tempBuffer0, 0, swapSplit * dataBlockSize
            );
        System.Buffer.BlockCopy(
            f_tempBuffer, 0,
            tempBuffer0, swapSplit * dataBlockSize,
            (blockMax - swapSplit) * dataBlockSize
            );
        System.Buffer.BlockCopy(
            f_tempBuffer, blockMax * dataBlockSize,
            tempBuffer0, blockMax * dataBlockSize, dataBlockSize
            );
        // f_tempBuffer itself is replaced by the result, and the old array becomes scratch space
        // for the next pass.
        destBuffer = f_tempBuffer;
        f_tempBuffer = tempBuffer0;
        tempBuffer0 = destBuffer;
    }
}

/// 暗号化キーを書き込む
protected void WriteEncryptKey(int key) {
    // Same byte order as WriteInt, placed at Length-8 of the actual array length rather than
    // f_tempBufferSize.
    int index = f_tempBuffer.Length - ENCRYPT_KEY_OFFSET;
    f_tempBuffer[index + 0] = (byte)((key >>  0) & 0xFF);
    f_tempBuffer[index + 1] = (byte)((key >>  8) & 0xFF);
    f_tempBuffer[index + 2] = (byte)((key >> 16) & 0xFF);
    f_tempBuffer[index + 3] = (byte)((key >> 24) & 0xFF);
}

/// 暗号化キーを読み込む
protected int ReadEncryptKey() {
    int index = f_tempBuffer.Length - ENCRYPT_KEY_OFFSET;
    int val = 0;
    val = f_tempBuffer[index + 3] << 24;
    val += f_tempBuffer[index + 2] << 16;
    val += f_tempBuffer[index + 1] << 8;
    val += f_tempBuffer[index + 0];

    return val;
}

/// チェックサムを計算
protected int CalcCheckSum(int precision = CHECK_SUM_PRECISION) {
    int checkSum = 0;
    // Excludes the last eight bytes, so storing the key and checksum afterwards does not change
    // the sum.
    int length = f_tempBuffer.Length - SYSTEM_DATA_OFFSET;
    for (int i = 0; i < length; i ++) {
        // Adding the index makes the sum depend on position: byte 250 at index 0 adds 50, and byte
        // 99 at index 1 adds 0. With 1016 summed bytes, the total is at most 1016 × 99 = 100584.
        checkSum += (f_tempBuffer[i] + i) % precision;
    }

    return checkSum;
}

/// チェックサムのを書き込む
protected void WriteCheckSum(int checkSum) {
    // Last four bytes, low byte first, the same layout ReadCheckSum expects.
    int checkSumIndex = f_tempBuffer.Length - CHECK_SUM_OFFSET;
    f_tempBuffer[checkSumIndex + 0] = (byte)((checkSum >>  0) & 0xFF);
    f_tempBuffer[checkSumIndex + 1] = (byte)((checkSum >>  8) & 0xFF);
    f_tempBuffer[checkSumIndex + 2] = (byte)((checkSum >> 16) & 0xFF);
    f_tempBuffer[checkSumIndex + 3] = (byte)((checkSum >> 24) & 0xFF);
}

/// チェックサムを読み込む
protected int ReadCheckSum() {
    int checkSumIndex = f_tempBuffer.Length - CHECK_SUM_OFFSET;
    int val = 0;
    val = f_tempBuffer[checkSumIndex + 3] << 24;
    val += f_tempBuffer[checkSumIndex + 2] << 16;
    val += f_tempBuffer[checkSumIndex + 1] << 8;
    val += f_tempBuffer[checkSumIndex + 0];

    return val;
}

}
}
