/*
 * Loads a numbered event script into an RpgScript instance and serves lookups on it. Load derives
 * a six-digit name from the ID, then LoadData turns a binary file of big-endian ints into Data
 * records plus a label-to-position dictionary, and LoadText turns comma-separated lines into Text
 * records. Parsing shares f_buffer and f_bufferCursor: ReadInt advances four bytes, and RestoreInt
 * steps back so an outer loop can reread a value it only peeked at. Int32.MaxValue from ReadInt
 * marks the end of the buffer. GetData, GetText and GetLabelIndex then read from the loaded lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Evlelia {
public partial class RpgScript : Object {
	#region [Class definition]
	// Command
	public class Command {
		// Command argument
		public class Argument{
			// Argument type
			public enum Type{
				All,
				Number,		// numbers~
				Label,		// Label
				Variable,	// Variable
				Define,		// Define
				Comparison,	// +-
				Params,		// No restrictions
			}
			public Type type;
			/// <summary>
			/// The constructor always overwrites these with its own parameters, whose defaults
			/// leave the range and pattern unconstrained.
			/// </summary>
			public int min = Int32.MinValue;
			public int max = Int32.MaxValue;
			public bool omittable;
			public string pattern;
			public Argument(Type type, bool omittable = false, int min = Int32.MinValue, int max = Int32.MaxValue, string pattern = null){
				this.type = type;
				this.omittable = omittable;
				this.min = min;
				this.max = max;
				this.pattern = pattern;
			}
		}
		public Command.Argument[] arguments;
		public int ID = -1;
		public string name = string.Empty;
		// コンストラクタ
		public Command(int ID, string name, params Argument[] arguments){
			this.ID = ID;
			this.name = name;
			// An explicit null leaves arguments null, while a params call with no arguments passes
			// an empty array, so Length is 0.
			if(arguments != null)
				this.arguments = arguments;
		}
	}
	// Data
	public class Data {
		public int ID;
		/// <summary>
		/// Holds argument values in the order they were read; label entries leave it empty.
		/// </summary>
		public List<int> paramList = new List<int>();
	}
	// Text
	public class Text {
		public int no;
		public string speakerName = string.Empty;
		public FaceWindow.Type faceType;
		public FaceWindow.Feeling feeling;
		public FaceWindowPosition faceWindowPosition = FaceWindowPosition.Right;
		public string message = string.Empty;
		/// <summary>
		/// Together with no, this identifies one line for GetText.
		/// </summary>
		public int index;
	}
	public enum FaceWindowPosition {
	Left,
	Right,
	Center,
	Hide
	}
	#endregion

	#region [Variable definition]
	#endregion

	#region [Static member function]
	// Commandデータの検索
	public static Command SearchCommand(int commandID){
		// Linear scan of the static commands table; the first matching ID wins.
		for(int i=0, max = commands.Length; i<max; i++){
			if(commands[i].ID == commandID){
				return commands[i];
			}
		}
		// Commandが存在しない
		return null;
	}
	#endregion

	#region [Public member function]
	// RpgScriptの初期化
	public void Load(int ID){
		// 引数を保持する。
		f_ID = ID;
		// IDs are zero-padded to six digits, so 12 becomes "000012".
		f_fileName = GetFileName(ID);

		// Dataファイル、Textファイル読み込み
		LoadData(f_ID);
		LoadText(f_ID);

	}
	#endregion
	#region [Private member function]
	// Dataファイルの読み込み
	public void LoadData(int ID){
		// The data list and the label dictionary are cleared so a second script can be loaded
		// into the same instance.
		f_dataList.Clear();
		f_labelDictionary.Clear();
		//読み込むファイル名生成
		string fileName = GetFileName(ID);
		string directoryName = GetDirectoryName(ID);

		// 念のため、Dataファイル、Textファイルをキャッシュする
		string dataPath = SCRIPT_DIRECTORY + "/" + directoryName + "/event_" + fileName;
		// For ID 123456 this path is SCRIPT_DIRECTORY/120000/event_123456. Unlike LoadText, the
		// result of LoadRsBinary is not checked before parsing.
		resource.LoadRsBinary(dataPath, null);

		// Dataファイルの解析
		AnalysisData(resource.GetRsBinary(dataPath));
	}
	// Textファイルの読み込み
	public void LoadText(int ID){
		// Clearing first makes a reload replace the previous script's lines.
		f_textList.Clear();
		//読み込むファイル名生成
		string fileName = GetFileName(ID);
		string directoryName = GetDirectoryName(ID);

		// 念のため、Dataファイル、Textファイルをキャッシュする
		string textPath = SCRIPT_DIRECTORY + "/" + directoryName + "/text_" + fileName;

		// Textファイルの解析
		if(resource.LoadRsBinary(textPath, null))
			AnalysisText(resource.GetRsBinary(textPath));
	}
	// Dataファイルの解析（rsBinaryをバイトごとに解析し、コマンドを格納する）
	private void AnalysisData(RsBinary rsBinary){
		// The cursor restarts at 0 because ReadInt and RestoreInt work on these fields, not on a
		// parameter.
		f_buffer = rsBinary.GetBuffer();
		f_bufferCursor = 0;

		int v = 0;
		string code = string.Empty;

		// The loop ends only on Int32.MaxValue. A value that is neither a command nor a label
		// falls through both checks and is silently dropped.
		while(true){
			// 数値（コマンドまたはラベル）を読み込む
			v = ReadInt();
			if(IsInvalidValue(v))
				break;
			if(IsCommand(v)){
				Data data = new Data();
				data.ID = v;
				// ロードしたバイト数を数えつつ、コマンドを解析
				Command command = SearchCommand(v);
				// An unknown command is reported and skipped. Its argument values remain in the
				// stream and are read as loose values.
				if(command == null){
					DebugError("command can not be set the argument:" + v, string.Empty);
					continue;
				}
				// 引数の数を数える
				int argsCount = command.arguments.Length;

				// バイナリをロードして値を格納する。
				if(argsCount > 0){
					// 1引数以上ある場合
				for(int i=0; i<argsCount; i++){
					// ここの条件判定は、コマンドの引数が可変か否かで場合分け
					// ここの条件判定は、引数が命令コードかどうかで場合分け
					if(command.arguments[i].type == Command.Argument.Type.Params){
						// 無制限引数を指定していた場合、無条件ですべての引数を格納する。
						while(true){
							// Params consumes every value up to the end, the next command or the
							// next label. Any argument after it therefore meets that command or
							// label and stops.
							v = ReadInt();
							if(IsInvalidValue(v) || IsCommand(v) || IsLabel(v)){
								// disableな値か、Commandもしくはラベルが読み込まれたら、次のコマンドがくることが予想されるため、ロードを一旦抜ける
								if(!IsInvalidValue(v))
									RestoreInt();
								break;
							}
							// paramenterListに値を代入していく
							data.paramList.Add(v);
						}
					}
					else if(command.arguments[i].type == Command.Argument.Type.Label){
						// 強制ジャンプの場合
						v = ReadInt();
						// Unlike other argument types, a label value is accepted here as the jump
						// target. Only the end of the buffer or a command ends the argument.
						if(IsInvalidValue(v) || IsCommand(v)){
							if(command.arguments[i].omittable == false){
								// 省略不可能な引数が省略されていた場合
								DebugError(i+1 + " argument of the command can not be omitted:" + v, string.Empty);
							}
							if(!IsInvalidValue(v))
								RestoreInt();
							// Leaving the for loop treats every remaining argument as omitted,
							// without further checks.
							break;
						}
						// paramenterListに値を代入していく
						data.paramList.Add(v);
					}
					else{
						v = ReadInt();
						// Here a label also ends the argument. For example, a label directly after
						// a command with one numeric argument leaves paramList empty.
						if(IsInvalidValue(v) || IsCommand(v) || IsLabel(v)){
							if(command.arguments[i].omittable == false){
								// 省略不可能な引数が省略されていた場合
								DebugError(i+1 + " argument of the command can not be omitted:" + v, string.Empty);
							}
							if(!IsInvalidValue(v))
								RestoreInt();
							break;
						}
						// paramenterListに値を代入していく
						data.paramList.Add(v);
					}
				}
					// コマンドの中にコマンドを追加する（ デバッグ用）
					string paramList = string.Empty;		
					for(int i=0; i<data.paramList.Count; i++){
						paramList += data.paramList[i] + ",";
					}
					// code builds a readable listing, such as "name:3,5,", but it is a local and
					// is discarded after parsing.
					code += SearchCommand(data.ID).name + ":" + paramList + "\n";
					// The record is added even when a required argument was reported missing.
					f_dataList.Add(data);
				}
				else if(argsCount == 0){
					// 引数が指定できないことを期待してロードしてみる
					v = ReadInt();
					// A command without arguments peeks at the next value. A plain value is
					// reported as a stray argument, restored, and then dropped by the outer loop.
					if(!IsInvalidValue(v) && !IsLabel(v) && !IsCommand(v)){
						DebugError("command unsettable argument:" + v, string.Empty);
					}
					if(!IsInvalidValue(v))
						RestoreInt();
					code += SearchCommand(data.ID).name + "\n";
					f_dataList.Add(data);
				}
				continue;
			}
			if(IsLabel(v)){
				// ラベルの場合、ラベルを格納して次へ移動
				code += "Label:" + v + "\n";
				// The label maps to the position of its own placeholder entry, so a jump lands on
				// that entry. Dictionary.Add throws on a duplicate label number.
				f_labelDictionary.Add(v, f_dataList.Count);
				Data data = new Data();
				data.ID = v;	
				f_dataList.Add(data);
				continue;
			}
		}
	}
	// Textファイルの解析
	private void AnalysisText(RsBinary rsBinary){
		// The whole buffer is decoded as UTF-8 and split into lines on '\n'.
		string text = System.Text.Encoding.UTF8.GetString(rsBinary.GetBuffer());
		string[] splitLines = text.Split('\n');
		for(int i=0, max = splitLines.Length; i<max; i++){
			string[] splitText = splitLines[i].Split(',');
			// Lines with fewer than six fields are skipped, and extra fields are ignored. A comma
			// inside the message splits it into separate fields.
			if(splitText.Length >= 6){
				// １行分のデータ取得
				Text data = new Text();
				// A non-numeric first field throws FormatException, which stops the parse of the
				// remaining lines.
				data.no = int.Parse(splitText[0]);
				data.speakerName = splitText[1];
				// An unmatched speaker leaves faceType at its default value with no error, unlike
				// feeling and position.
				switch(data.speakerName){
				case "バカボン":
					data.faceType = FaceWindow.Type.Bakabon;
					break;
				case "アホナ":
					data.faceType = FaceWindow.Type.Ahona;
					break;
				case "アホヤ":
					data.faceType = FaceWindow.Type.Ahoya;
					break;
				case "バカヅラ校長":
					data.faceType = FaceWindow.Type.Bakatsura;
					break;
				case "ナカジー先生":
					data.faceType = FaceWindow.Type.Nakajii;
					break;
				case "ヒンミツ先生":
					data.faceType = FaceWindow.Type.Hinmitsu;
					break;
				case "バカボンのパパ":
					data.faceType = FaceWindow.Type.Papa;
					break;
				case "バカボンのママ":
					data.faceType = FaceWindow.Type.Mama;
					break;
				case "ハジメ":
					data.faceType = FaceWindow.Type.Hajime;
					break;
				case "ウグイス":
					data.faceType = FaceWindow.Type.Uguisu;
					break;
				case "フシギ":
					data.faceType = FaceWindow.Type.Fushigi;
					break;
				case "マルネ":
					data.faceType = FaceWindow.Type.Marune;
					break;
				case "サンカク":
					data.faceType = FaceWindow.Type.Sankaku;
					break;
				case "カクガリ":
					data.faceType = FaceWindow.Type.Kakugari;
					break;
				case "ナガイ":
					data.faceType = FaceWindow.Type.Nagai;
					break;
				case "ミニマツ":
					data.faceType = FaceWindow.Type.Minimatsu;
					break;
				case "ギョウザ":
					data.faceType = FaceWindow.Type.Gyoza;
					break;
				case "ラーメン":
					data.faceType = FaceWindow.Type.Ramen;
					break;
				case "レレレのおじさん":
					data.faceType = FaceWindow.Type.Rerere;
					break;
				case "コイーヌ":
					data.faceType = FaceWindow.Type.Koinu;
					break;
				case "おまわりさん":
					data.faceType = FaceWindow.Type.Omawari;
					break;
				case "ジイや":
					data.faceType = FaceWindow.Type.Shitsuji;
					break;
				// This variant name shares the face type used by the plain name above.
				case "コイーヌ(泳ぎ)":
					data.faceType = FaceWindow.Type.Koinu;
					break;
			}

			switch(splitText[2]){
			case "通常": data.feeling = FaceWindow.Feeling.Normal; break;
			case "喜ぶ": data.feeling = FaceWindow.Feeling.Glad; break;
			case "悲しむ": data.feeling = FaceWindow.Feeling.Sad; break;
			case "驚く": data.feeling = FaceWindow.Feeling.Surprise; break;
			case "怒る": data.feeling = FaceWindow.Feeling.Angry; break;
			// The line is still added, with feeling left at its default.
			default:
				this.DebugError("feelings of the text is invalid.");
				break;
			}

			switch(splitText[3]){
			case "左": data.faceWindowPosition = FaceWindowPosition.Left; break;
			case "右": data.faceWindowPosition = FaceWindowPosition.Right; break;
			case "中央": data.faceWindowPosition = FaceWindowPosition.Center; break;
			case "非表示": data.faceWindowPosition = FaceWindowPosition.Hide; break;
			// The line is still added, keeping the Right default from the field initializer.
			default:
				this.DebugError("face window position of the text is invalid.");
				break;
			}

			// ▽ in the file stands for a line break in the message.
			data.message = splitText[4].Replace("▽", "\n");
			data.index = int.Parse(splitText[5]);
			// データ追加
			f_textList.Add(data);
		}
		}
	}
	// 台本IDからディレクトリ名取得
	private string GetDirectoryName(int scriptID){
		// Integer division truncates, so 123456 / 10000 = 12 and 12 * 10000 = 120000, which
		// formats as "120000".
		scriptID /= 10000;		// 下４桁削除
		scriptID *= 10000;		// 下４桁を0にする
		return string.Format("{0:D6}", scriptID);
	}
	// 台本IDからファイル名取得
	private string GetFileName(int scriptID){
		return string.Format("{0:D6}", scriptID);
	}
	// 1Byteデータから数値を導き出す
	private int ReadInt(){
		int ret = 0;
		// Bytes are combined big-endian, so 00 00 01 02 gives 258. The end-of-buffer value
		// Int32.MaxValue equals bytes 7F FF FF FF, so that value can never be read as data.
		if(f_buffer.Length > f_bufferCursor){
			ret += f_buffer[f_bufferCursor] << 24;	f_bufferCursor++;
			ret += f_buffer[f_bufferCursor] << 16;	f_bufferCursor++;
			ret += f_buffer[f_bufferCursor] << 8;	f_bufferCursor++;
			ret += f_buffer[f_bufferCursor];		f_bufferCursor++;
		}else{
			ret = Int32.MaxValue;
		}
		return ret;
	}
	// バイナリをロードでき無かったときは戻す
	private void RestoreInt(){
		// This is only meaningful directly after a ReadInt that advanced the cursor.
		f_bufferCursor -= 4;
	}
	// コマンドかどうか判定
	private bool IsCommand(int v){
		// Both bounds are inclusive; label IDs are checked against their own inclusive range
		// below.
		if(v >= RpgScript.COMMAND_START_ID && 
			v <= RpgScript.COMMAND_END_ID){
			return true;
		}
		return false;
	}
	// ラベルかどうか判定
	private bool IsLabel(int v){
		if(v >= RpgScript.LABEL_START_ID && 
			v <= RpgScript.LABEL_END_ID){
			return true;
		}
		return false;
	}
	// disableな値が読み込まれたかどうか判定
	private bool IsInvalidValue(int v){
		if(v == Int32.MaxValue){
			return true;
		}
		return false;
	}
	// 台本データ取得
	public Data GetData(int index){
		Data data = null;
		// An index at or past Count returns null.
		if(f_dataList.Count > index){
			data = f_dataList[index];
		}
		return data;
	}

	// 台本テキスト取得
	public Text GetText(int messageNo, int index){
		Text text = null;
		// 初期化時に、台本テキストは全部読み込んでいるから、ファイル読み込みの煩わしさがない。
		foreach(Text data in f_textList){
			if(data.no == messageNo && data.index == index){
				text = data;
				break;
			}
		}
		return text;
	}
	// ラベルが存在するかどうか
	public int GetLabelIndex(int labelNo){
		if(f_labelDictionary.ContainsKey(labelNo)){
			return f_labelDictionary[labelNo];
		}
		// -1 means the label is absent. Any other value is a position for GetData.
		return -1;
	}
	// IDの取得
	public int GetID(){
		return f_ID;
	}
	// ファイル名の取得
	public string GetFileName(){
		return f_fileName;
	}
	#endregion
}
}
