/*
 * Extracts translatable text from a ';'-separated script and puts it back. Conv pulls the dialogue
 * after a fixed set of bracketed tags, and the bodies of opMsg1/opMsg2 entries, into output2 under
 * numbered [code…] markers, leaving only the markers in output. Recv reads a marked text and its
 * "Plus" companion and splices the companion text back where each marker stands. The marker number
 * is the piece's index in the master file and is the only link between the two texts.
 */
using UnityEngine;

[System.Serializable]
public class _TextConv : MonoBehaviour
{	public string masterfile;
	public string input;
	public string output;
	public string output2;
	[System.NonSerialized]
	public static TextAsset readText;
	public virtual void OnGUI ()
	{   if( GUI.Button(new Rect(100,100,100,20), "変換")) {
	   Conv();
		}
    if( GUI.Button(new Rect(200,100,100,20), "復元")) {
	   Recv();
		}
	}
	public virtual void Conv ()
	{	int i;
		string str;
		string str2;
		TextAsset setText;
		string[] pieces;
		string[] splitfile;
		// masterfile names a text asset under Resources/Document.
		setText = (TextAsset)Instantiate((TextAsset)Resources.Load("Document/"+masterfile, typeof(TextAsset)));
		pieces = setText.text.Split(new System.Char[] {';'});
		output = string.Empty;
		output2 = string.Empty;
		for (i = 0; pieces.Length>i; i++) {
			str = pieces[i];
			// A tagged piece keeps its tag in output, followed by a marker; e.g. pieces "[res:x]"
			// then "Hello" at index 0 give output "[res:x];\n[code:0];" and output2
			// "\n[code:0];Hello;".
			if (str.IndexOf("[タマキ")!=-1  || str.IndexOf("[うんこ竜")!=-1 || str.IndexOf("[ソラ")!=-1 || str.IndexOf("[ミサキ")!=-1 || str.IndexOf("[エンマ")!=-1 || str.IndexOf("[ヤマ")!=-1 || str.IndexOf("[リヴァイア")!=-1 || str.IndexOf("[ホノオ")!=-1 || str.IndexOf("[ガオウ")!=-1 || str.IndexOf("[街人")!=-1 || str.IndexOf("[街竜")!=-1 || str.IndexOf("[竜医")!=-1 || str.IndexOf("[ヌマ")!=-1 || str.IndexOf("[イバラ")!=-1 || str.IndexOf("[ラギアル")!=-1 || str.IndexOf("[セイジ")!=-1 || str.IndexOf("[セト")!=-1 || str.IndexOf("[レギオン")!=-1 || str.IndexOf("[カワラケ")!=-1 || str.IndexOf("[野郎ども")!=-1 || str.IndexOf("[受付嬢")!=-1 || str.IndexOf("[医師団")!=-1 || str.IndexOf("[局長")!=-1 || str.IndexOf("[警備竜")!=-1 || str.IndexOf("[サクラ")!=-1 || str.IndexOf("[防衛くん")!=-1 || str.IndexOf("[ニエル")!=-1 || str.IndexOf("[研究者")!=-1 || str.IndexOf("[res:")!=-1 || str.IndexOf("[元さん")!=-1 || str.IndexOf("[システム")!=-1 ) {
				output +=  str+";\n";
				output += "[code:"+i+"];";
				output2 +=  "\n[code:"+i+"];";
				// Split pieces never contain ';', so this loop takes only the next piece;
				// advancing i also keeps the outer loop from copying that piece into output.
				while (true) {
								i++;
								str = pieces[i];
								output2 += str;
					if (str.IndexOf(";") == -1) {
						break;
					}
				}
				output2 = output2 +  ";";
			}
			else if (str.IndexOf("[opMsg1:") != -1) {
				output += "\n[code1:"+i+"];";
				output2 += "\n[code1:"+i+"];";
					splitfile = str.Split(new System.Char[] {":"[0]});
						// For "[opMsg1:Hi]" the part after the first ':' is "Hi]", and dropping
						// its last character leaves "Hi".
						str2 = splitfile[1].Substring( 0, splitfile[1].Length -1);
						output2 +=  ""+"\n"+str2 +"\n;";
			}
			else if (str.IndexOf("[opMsg2:") != -1) {
				output +=  "\n[code2:"+i+"];";
				output2 +=  "\n[code2:"+i+"];";
					splitfile = str.Split(new System.Char[] {":"[0]});
						str2 = splitfile[1].Substring( 0, splitfile[1].Length -1);
						output2 += "\n"+str2 +"\n;";
			}
			else {
				output +=  str+";";
			}
		}
		print("処理は終了しました\n処理結果はインスペクタのoutputに記載されています。\nコピペしてご利用下さい。");
	}
	public virtual void Recv ()
	{   int i;
		int j;
		string str;
		string str2;
		string part;
		TextAsset setText;
		string[] pieces;
		TextAsset setText2;
		string[] plusPieces;
		string[] splitfile;
		// Both assets come from Resources/Document/OtherLanguages, the second named input plus
		// "Plus".
		setText = (TextAsset)Instantiate((TextAsset)Resources.Load("Document/OtherLanguages/"+input, typeof(TextAsset)));
		pieces = setText.text.Split(new System.Char[] {';'});
		setText2 = (TextAsset)Instantiate((TextAsset)Resources.Load("Document/OtherLanguages/"+input+"Plus", typeof(TextAsset)));
		plusPieces = setText2.text.Split(new System.Char[] {';'});
		output = string.Empty;
		output2 = string.Empty;
		for (i = 0; pieces.Length>i; i++) {
			str = pieces[i];
			// The marker number is the text after ':' minus its closing bracket, so "\n[code:0]"
			// yields "0", which is compared with the numbers in the Plus markers.
			if (str.IndexOf("[code") !=-1) {
				splitfile = str.Split(new System.Char[] {":"[0]});
				str2 = splitfile[1].Substring( 0, splitfile[1].Length -1);
				for (j = 0; plusPieces.Length>j; j++) {
					str = plusPieces[j];
					if (str.IndexOf("[code") !=-1) {
						splitfile = str.Split(new System.Char[] {":"[0]});
						part = splitfile[1].Substring( 0, splitfile[1].Length -1);
						if (str2 == part) {
							print("文字コード一致:"+str2+" setText2.length:"+plusPieces.Length);
							// From the matching marker, an opMsg marker is rebuilt from the single
							// next piece with its first two and last two characters dropped, while
							// a plain marker copies every piece up to the next marker.
							while (plusPieces.Length>j+1) {
								if (plusPieces[j].IndexOf("[code1") !=-1) {
									j++;
									output += "\n[opMsg1:"+ plusPieces[j].Substring(2, plusPieces[j].Length-4)  +"];";
									break;
								}
								else if (plusPieces[j].IndexOf("[code2") !=-1) {
									j++;
									output += "\n[opMsg2:"+ plusPieces[j].Substring(2, plusPieces[j].Length-4)  +"];";
									break;
								}
								else {
									j++;
									if (plusPieces[j].IndexOf("[code") !=-1) {
										break;
									}
									output += plusPieces[j];
									output +=  ";";
								}
							}
							break;
						}
					}
				}
			}
			else {
				output +=  str+";";
			}
		}
		print("処理は終了しました\n処理結果はインスペクタのoutputに記載されています。\nコピペしてご利用下さい。");
	}
	public virtual void Main ()
	{
	}
}
