/*
 * Supplies game text in two ways. TextData reads the "LANGUAGE" preference on every call, with
 * "ENGLISH" as the default, and returns dialogue, taunts and boss stat sheets chosen by an index
 * or at random; only "ENGLISH", "JAPANESE" and "KOREAN" produce translated text. TextManager types
 * lines into one UI Text. Start fills a dictionary and launches a chatter coroutine that shows a
 * random line, hides it, waits and restarts itself. The tutorial coroutine stops that chatter by
 * name, types its own lines through the same Text and fields, then starts the chatter again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;



/// <summary>
/// These are static lookups with no cached state: each method reads the language preference fresh,
/// so a change saved to PlayerPrefs takes effect on the next call.
/// </summary>
public  static class TextData
{
    /// <summary>
    /// Returns the line for the current language, or an empty string when the stored language is
    /// none of the three handled values, because result starts empty and no case matches.
    /// </summary>
    public static string GetFinalSpeechString()
    {
        // GetString returns the default only when the key is absent, and the switch compares
        // case-sensitively, so a stored "English" falls through to the empty result.
        string language = PlayerPrefs.GetString("LANGUAGE", "ENGLISH");
        string result = string.Empty;

        switch (language)
        {
            case "ENGLISH":
                result = "COME ON!";
                break;
            case "JAPANESE":
                result = "かかってこい！";
                break;
            case "KOREAN":
                result = "덤벼라!";
                break;
        }

        return result;
    }

    /// <summary>
    /// Same pattern as GetFinalSpeechString: one line per language, and an empty string for any
    /// other stored value.
    /// </summary>
    public static string GetYouAreTooSlowString()
    {
        string language = PlayerPrefs.GetString("LANGUAGE", "ENGLISH");
        string result = string.Empty;

        switch (language)
        {
            case "ENGLISH":
                result = "YOU ARE TOO SLOW";
                break;
            case "JAPANESE":
                result = "遅く";
                break;
            case "KOREAN":
                result = "느려";
                break;
        }

        return result;
    }

    /// <summary>
    /// Returns the dialogue lines for one scripted step, numbered 1 to 25. Any other index, or an
    /// unknown language, yields an empty list, except at steps 4 and 18, whose lines are the same
    /// for every language. A new list is built on each call. The line count can differ by language:
    /// index 16 gives one line in English and Japanese but three in Korean, so callers need the
    /// list's Count rather than a fixed length.
    /// </summary>
    public static List<string> GetTextList_GameOne(int index)
    {
        List<string> temp = new List<string>();
        string language = PlayerPrefs.GetString("LANGUAGE", "ENGLISH");

        switch (index)
        {
            case 1:
                if (language == "ENGLISH")
                {
                    temp.Add("You are So Stupid.");
                    temp.Add("lo...");
                    temp.Add("lol!!!");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("あなたはとても愚かです。");
                    temp.Add("笑…..");
                    temp.Add("笑！！！");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("후훗 감히 나에게 덤비다니 어리석군!");
                    temp.Add("쿠쿸....");
                    temp.Add("쿠호호호호!");
                }
                break;
            case 2:
                if (language == "ENGLISH")
                {
                    temp.Add("Hey, Do you wanna Fight!!");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("ねえ、あなたは戦いたいですか？");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("크킄,,, 내 안의 흑염룡을 맛보고 싶나?");
                }
                break;
            case 3:
                if (language == "ENGLISH")
                {
                    temp.Add("Wow, Nice to Meet You!");
                    temp.Add("You Are So Cool!");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("うわー、あなたに会いに来てよかった！");
                    temp.Add("君はとてもクールだね！");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("여기까지 올라오다니 가상하구나!");
                    temp.Add("키킼,,,,");
                }
                break;
            case 4:
                // Steps 4 and 18 skip the language check and add the same punctuation-only lines
                // for every language, including unrecognized ones.
                temp.Add("!");
                temp.Add("!!");
                break;
            case 5:
                if (language == "ENGLISH")
                {
                    temp.Add("Look my Skill!");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("私のスキルを見て！");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("나의 스킬을 받아라!");
                }
                break;
            case 6:
                if (language == "ENGLISH")
                {
                    temp.Add("I, the Genesis of the Darkness, will punish you personally.");
                    temp.Add("Hahaha!");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("私は、暗闇の創世記、あなたを個人的に罰するでしょう。");
                    temp.Add("ははは！");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("나 어둠의 제네시스께서 너를 친히 벌주겠다.");
                    temp.Add("크하하하!!");
                }
                break;
            case 7:
                if (language == "ENGLISH")
                {
                    temp.Add("Haha!");
                    temp.Add(" I'll show you my superpowers!");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("ハハ！");
                    temp.Add("私はあなたに超電力を見せます！");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("크하하하!!");
                    temp.Add("나의 초 필살기를 보여주지!");
                }
                break;
            case 8:
                if (language == "ENGLISH")
                {
                    temp.Add("Do you know who I am?");
                    temp.Add("Soon to die!");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("私が誰だか知ってる？");
                    temp.Add("まもなく死ぬ！");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("내가 누군지 아나?");
                    temp.Add("곧 죽을 놈이 알아서 뭐하게!");
                }
                break;
            case 9:
                if (language == "ENGLISH")
                {
                    temp.Add("The Darkness calls me …..");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("闇が私に電話する... ..");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("어둠이 나를 부른다.....");
                }
                break;
            case 10:
                if (language == "ENGLISH")
                {
                    temp.Add("If you beat me, you will be a legend.");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("あなたが私を打つなら、あなたは伝説になるでしょ");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("나를 이기면 너는 전설이 되겠군...");
                }
                break;
            case 11:
                if (language == "ENGLISH")
                {
                    temp.Add("I shed tears today.");
                    temp.Add(". . .");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("今日私は涙を流しました。");
                    temp.Add(". . .");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("나는 오늘도 눈물을 흘린다.");
                    temp.Add("쿠! 쿸,,,,");
                }
                break;
            case 12:
                if (language == "ENGLISH")
                {
                    temp.Add("This world will be mine!");
                    temp.Add(",,,");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("この世界は私のものです!。");
                    temp.Add(",,,");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("이 세상은 곧 나의 것이 될 것이다.");
                    temp.Add("키킼,,,");
                }
                break;
            case 13:
                if (language == "ENGLISH")
                {
                    temp.Add("I, Ruperse the Dark Reaper, will fight for Himself!");
                    temp.Add("lol");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("私、ルパートダークリーパーは、自分自身のために戦う！\n");
                    temp.Add("lol");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("나, 어둠의 사신 루퍼스가 친히 싸워주겠다!");
                    temp.Add("쿠쿸,,,");
                }
                break;
            case 14:
                if (language == "ENGLISH")
                {
                    temp.Add("?!");
                    temp.Add("!!");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("?!");
                    temp.Add("!!");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("갸옥?!");
                    temp.Add("캬갸갸갸갸!!");
                }
                break;
            case 15:
                if (language == "ENGLISH")
                {
                    temp.Add("Capture the target.");
                    temp.Add("Preparing to eradicate.");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("ターゲットをキャプチャします。");
                    temp.Add("根絶の準備。");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("목표물 포착.");
                    temp.Add("섬멸 준비중.");
                }
                break;
            case 16:
                if (language == "ENGLISH")
                {
                    temp.Add("It’s my Presure!");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("それは私のプレッシャーです！");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("우유가 넘어지면?");
                    temp.Add("아야!");
                    temp.Add(". . .");
                }
                break;
            case 17:
                if (language == "ENGLISH")
                {
                    temp.Add("How did I get here?");
                    temp.Add("If I can not turn it back ... I'll break ");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("どうやって来たの？");
                    temp.Add("私はそれを戻すことができない場合...私");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("어쩌다 여기까지 와버린 거지..");
                    temp.Add("되돌릴 수 없다면... 부수겠다!");
                }
                break;
            case 18:
                temp.Add(". . . ");
                break;
            case 19:
                if (language == "ENGLISH")
                {
                    temp.Add("Great, great.");
                    temp.Add("I'll release the seal!");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add(",,,大伯兵。");
                    temp.Add("バーンをプルアーエル！");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("크킄,,, 대견하군.");
                    temp.Add("봉인을 풀어주지!");
                }
                break;
            case 20:
                if (language == "ENGLISH")
                {
                    temp.Add("Hahaha!");
                    temp.Add("Uhh ,,,, The devil wakes up in my heart!");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("ははは！");
                    temp.Add("うーん,,,,悪魔が私の目で目を覚ます");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("크하하하!");
                    temp.Add("으윽,,,, 내 심장 속에 악마가 깨어난다!");
                }
                break;
            case 21:
                if (language == "ENGLISH")
                {
                    temp.Add("LOL ,,,,");
                    temp.Add("lol....");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("笑 、、、、");
                    temp.Add("笑…。");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("호롤로로롤,,,,");
                    temp.Add("키키킥,,,,");
                }
                break;
            case 22:
                if (language == "ENGLISH")
                {
                    temp.Add("See my amazing technology!");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("私の驚くべき技術を見て！");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("나의 화려한 기술을 보아라!");
                    temp.Add(". . .");
                }
                break;
            case 23:
                if (language == "ENGLISH")
                {
                    temp.Add("Ah ... my handsome is so tired.");
                    temp.Add("LOL,,,,");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("あの...私は生き延びすぎています。");
                    temp.Add(",,,");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("아... 나의 잘생김은 너무 피곤해.");
                    temp.Add("키키킼,,,");
                }
                break;
            case 24:
                if (language == "ENGLISH")
                {
                    temp.Add("My Devil is blooming,,,,,");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("私の悪魔は咲いている.,,,");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("나의 데빌이 피어나는군.....");
                    temp.Add("쿠쿠쿸,,,,,");
                }
                break;
            case 25:
                if (language == "ENGLISH")
                {
                    temp.Add("The legend is born today.");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("伝説は今日生まれました。");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("오늘 전설이 탄생하는 건가.....");
                }
                break;
        }

        return temp;
    }


    /// <summary>
    /// Builds the boss stat sheet shown for a level. Levels 5, 10, 15 and 20 each have their own
    /// entry. Every other value, including 25, 0 or a negative number, falls into the final else
    /// branch and gets that branch's sheet. Each string spans several lines through \n, and the
    /// Name, Attack, Defense and Speed labels stay in English in all three languages.
    /// </summary>
    public static string GetBossRadeTex(int LevelIndex)
    {
        string language = PlayerPrefs.GetString("LANGUAGE", "ENGLISH");

        if (LevelIndex == 5)
        {
            if (language == "ENGLISH")
                return "Name: The Legend DarkDragon’s owner,\n Andro Pegasus\nAttack: 150\nDefense:4\nSpeed: 2";
            if (language == "JAPANESE")
                return "Name:伝説のドラゴン,\nアンドロペガサス\nAttack: 150\nDefense:4\nSpeed: 2";
            if (language == "KOREAN")
                return "Name: 전설을 누비는 다크드래곤의 주인,\n 안드로 페가수스\nAttack: 150\nDefense:4\nSpeed: 2";
        }
        else if (LevelIndex == 10)
        {
            if (language == "ENGLISH")
                return "Name: The God of War and creator, Aigas\nAttack: 320\nDefense:6\nSpeed: 3";
            if (language == "JAPANESE")
                return "Name:戦争と創造の新子供ガス\nAttack: 320\nDefense:6\nSpeed: 3";
            if (language == "KOREAN")
                return "Name: 전쟁과 창조의 신 아이가스\nAttack: 320\nDefense:6\nSpeed: 3";
        }
        else if (LevelIndex == 15)
        {
            if (language == "ENGLISH")
                return "Name:The Second Hero, Mr.Second\nAttack: 10530\nDefense:10\nSpeed: 5";
            if (language == "JAPANESE")
                return "Name: 世界2天王セカンド\nAttack: 10530\nDefense:10\nSpeed: 5";
            if (language == "KOREAN")
                return "Name: 세계2대천왕 세컨드\nAttack: 10530\nDefense:10\nSpeed: 5";
        }
        else if (LevelIndex == 20)
        {
            if (language == "ENGLISH")
                return "Name: The Darkness Reaper, DarkNais\nAttack: 27000\nDefense:14\nSpeed: 7";
            if (language == "JAPANESE")
                return "Name: 闇の使者ダークネイ\nAttack: 27000\nDefense:14\nSpeed: 7";
            if (language == "KOREAN")
                return "Name: 어둠의 사신 다크네이스\nAttack: 27000\nDefense:14\nSpeed: 7";
        }
        else
        {
            if (language == "ENGLISH")
                return "Name:The SkyMachine, Cyclone\nAttack: 90000\nDefense:250\nSpeed: 10";
            if (language == "JAPANESE")
                return "Name:SkyMachine、サイクロン\nAttack: 90000\nDefense:250\nSpeed: 10";
            if (language == "KOREAN")
                return "Name: 천왕계를 누비는 사이클론\nAttack: 90000\nDefense:250\nSpeed: 10";
        }

        // This is reached only when the stored language matches none of the three, so the caller
        // receives the literal "0" rather than null or an empty string.
        return "0";
    }

    /// <summary>
    /// Builds the stat sheet for the player's character, with the same language selection as
    /// GetBossRadeTex and the same "0" result for an unknown language.
    /// </summary>
    public static string GetBossRadeMainCharTex()
    {
        string language = PlayerPrefs.GetString("LANGUAGE", "ENGLISH");

        if (language == "ENGLISH")
            return "Name:Hero\nAttack:1\nDefense:1\nSpeed:500000";
        if (language == "JAPANESE")
            return "Name:主人公\nAttack:1\nDefense:1\nSpeed:500000";
        if (language == "KOREAN")
            return "Name:주인공\nAttack:1\nDefense:1\nSpeed:500000";

        return "0";
    }



    /// <summary>
    /// Returns one randomly chosen exchange of two or three lines for the current language, or an
    /// empty list for an unknown language. Each pick is independent, so consecutive calls can
    /// return the same exchange.
    /// </summary>
    public static List<string> GetTextList_GameTwo()
    {
        List<string> temp = new List<string>();
        // The integer overload of Random.Range excludes its upper bound, so the result is 0
        // through 6 and always hits one of the seven cases below; adding a case means raising this
        // bound too.
        int RandomIndex = UnityEngine.Random.Range(0, 7);
        string language = PlayerPrefs.GetString("LANGUAGE", "ENGLISH");

        switch (RandomIndex)
        {
            case 0:
                if (language == "ENGLISH")
                {
                    temp.Add("You Are The Legend I heard!");
                    temp.Add("Yes! That’s me!");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("笑…お前がその伝説の伝説だな！");
                    temp.Add("はい！私見でその伝説である！");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("크킄,,,, 니가 그 전설의 전설이군!");
                    temp.Add("그래! 내가 봐로 그 전설이다!");
                }
                break;
            case 1:
                if (language == "ENGLISH")
                {
                    temp.Add("LoL,,, You Are Stupid.");
                    temp.Add("LoL,,,, You Are More Stupid.");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("笑,,愚かな者よ...");
                    temp.Add("笑,もっと愚かな者よ...");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("키키킼,,,, 어리석은 자여...");
                    temp.Add("쿠쿠쿸,,,,,,, 더 어리석은 자여...");
                }
                break;
            case 2:
                if (language == "ENGLISH")
                {
                    temp.Add("Haha,,,,,,");
                    temp.Add("Lol, , , ,");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("笑 、、、、");
                    temp.Add("笑…。");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("키키킼,,,,");
                    temp.Add("쿠쿠쿸,,,,,,");
                }
                break;
            case 3:
                if (language == "ENGLISH")
                {
                    temp.Add("Long Time No See.");
                    temp.Add("This meet is first time,,");
                    temp.Add(". . . .");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("10年ぶりだな。 。 。 。");
                    temp.Add("今日初めて会った。 。 。");
                    temp.Add(". . . .");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("10년 만이군. . . .");
                    temp.Add("오늘 처음 만났다. . . ");
                    temp.Add(",,,,");
                }
                break;
            case 4:
                if (language == "ENGLISH")
                {
                    temp.Add("Today Will be Your Last Day!");
                    temp.Add("LoL,,, I’m not afraid..");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("今日はあなたの最後の日になるだろう！");
                    temp.Add("可塑ロプグン...");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("오늘이 너의 마지막 날이 될 것이다!");
                    temp.Add("쿠쿠쿠쿸ㅋㅋ,,,, 가소롭군...");
                }
                break;
            case 5:
                if (language == "ENGLISH")
                {
                    temp.Add("I’m Legend!");
                    temp.Add("I’m Legend, too!");
                    temp.Add(". . . .");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("私は伝説だ！");
                    temp.Add("私も伝説である！");
                    temp.Add(". . . .");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("나는 전설이다!");
                    temp.Add("나도 전설이다!");
                    temp.Add(". . . .");
                }
                break;

            case 6:
                if (language == "ENGLISH")
                {
                    temp.Add("Take My Skill!");
                    temp.Add("No, I don’t want!");
                    temp.Add(". . . .");
                }
                else if (language == "JAPANESE")
                {
                    temp.Add("私の技術を持っていこう！");
                    temp.Add("嫌だ！");
                    temp.Add(". . . .");
                }
                else if (language == "KOREAN")
                {
                    temp.Add("나의 기술을 받아라!");
                    temp.Add("키키킥,,,,");
                    temp.Add(". . . .");
                }
                break;
        }

        return temp;
    }
}



/// <summary>
/// Drives the on-screen speech text. CoSetRandomTex and CoSetTutorialTex both write scripttext,
/// msg, pieceArr and RandomTex, so the tutorial stops the chatter before it starts typing and
/// restarts it only when it is done.
/// </summary>
public class TextManager : MonoBehaviour {



    public static TextManager _instance;

    /// <summary>
    /// Both coroutines type into this one Text and toggle its GameObject active to show and hide
    /// it.
    /// </summary>
    public Text RandomTex;

    // words of script
    private char[] pieceArr;
    /// <summary>
    /// Holds the part of the current line typed so far; it is cleared before each line and grows by
    /// one character per step.
    /// </summary>
    private string msg;

    /// <summary>
    /// Holds lists keyed by an integer; Add_Caracter_RandomTexDic fills key 0.
    /// </summary>
    public Dictionary<int, List<string>> _TextDic = new Dictionary<int, List<string>>();
    /// <summary>
    /// Holds the lines for the random chatter; CoSetRandomTex picks one entry per round. An empty
    /// entry types nothing, so RandomTex keeps showing its last text through the 0.7 s pause.
    /// </summary>
    public string[] _Caracter_RandomTexString = new string[7];

    /// <summary>
    /// This is only a starting value; both coroutines overwrite it before reading it.
    /// </summary>
    private string scripttext = "출력하고자 하는 원문 대사입니다.";



    private void Awake()
    {
    }

    // Use this for initialization
    void Start () {

        // Fills the dictionary once per Start, before the chatter begins.
        Add_Caracter_RandomTexDic();

        // The coroutine is started by name rather than by passing the IEnumerator, because
        // StopCoroutine with a string only stops coroutines started with that same string, and
        // CoSetTutorialTex relies on that to silence the chatter.
        StartCoroutine("CoSetRandomTex");

    }


    /// <summary>
    /// Appends four identical entries to the list under key 0, creating the list first if the key
    /// is missing. A second call does not replace the list; it leaves eight entries.
    /// </summary>
    public void Add_Caracter_RandomTexDic()
    {
        if (!_TextDic.ContainsKey(0))
            _TextDic[0] = new List<string>();

        _TextDic[0].Add("njnjqw");

        _TextDic[0].Add("njnjqw");

        _TextDic[0].Add("njnjqw");

        _TextDic[0].Add("njnjqw");

    }



    /// <summary>
    /// Ignores index and returns a new six-entry list with the same fixed values on every call.
    /// </summary>
    public List<string> GetText_Enemy(int index)
    {
        List<string> temp = new List<string>();
        temp.Add("123");
        temp.Add("223");
        temp.Add("323");
        temp.Add("423");
        temp.Add("523");
        temp.Add("623");

        return temp;
    }




    /// <summary>
    /// Runs one round of chatter: it picks a line, types it at 0.17 s per character, keeps it up
    /// 0.7 s, hides it, waits 3 to 15 s, then starts a fresh copy of itself and ends. A
    /// 10-character line stays visible about 1.7 + 0.7 = 2.4 s. Each round is a separate coroutine
    /// started by name, so StopCoroutine("CoSetRandomTex") reaches whichever round is pending.
    /// </summary>
    public IEnumerator CoSetRandomTex()
    {

        // The int maximum is exclusive, so the index covers the whole array. If the array is
        // empty, Range(0, 0) returns 0 and the indexing throws, which ends the chatter for good.
        scripttext = _Caracter_RandomTexString[UnityEngine.Random.Range(0, _Caracter_RandomTexString.Length)];

        // Clearing msg keeps the new line from starting with the text of the previous one.
        msg = string.Empty;

        pieceArr = scripttext.ToCharArray();

        RandomTex.gameObject.SetActive(true);

        for (int i = 0; i < pieceArr.Length; i++)
        {
            // Each pass makes the visible text one character longer: for the line "abc" the Text
            // shows "a", "ab", then "abc", 0.17 s apart.
            msg += pieceArr[i];

            RandomTex.text = msg;

            yield return new WaitForSeconds(0.17f);  // txtSpeed;
        }





        // The full line stays up for this 0.7 s, on top of the 0.17 s wait that follows the last
        // character.
        yield return new WaitForSeconds(0.7f);

        RandomTex.gameObject.SetActive(false);

        // The float overload of Random.Range includes both ends, so the gap can be any value from
        // 3 to 15 seconds.
        yield return new WaitForSeconds(UnityEngine.Random.Range(3f, 15f));

        // The next round starts as a new coroutine rather than as a loop here; this round then
        // finishes, so only one round is live unless something else starts another.
        StartCoroutine("CoSetRandomTex");
    }




    /// <summary>
    /// Plays four fixed lines in order; each is typed, shown 3 s, then hidden 3 s, and the sequence
    /// does not loop. It shares RandomTex, msg and scripttext with CoSetRandomTex, which Start
    /// always runs, so it stops that chatter while it plays and starts it again at the end.
    /// </summary>
    public IEnumerator CoSetTutorialTex()
    {
        // Stops every coroutine on this component that was started with the string
        // "CoSetRandomTex", whether it is typing or in its long wait. If the chatter was mid-line,
        // RandomTex stays visible with that partial text until the first tutorial line overwrites
        // it a second later.
        StopCoroutine("CoSetRandomTex");
        // This leaves a one-second gap before the first tutorial line.
        yield return new WaitForSeconds(1f);


        scripttext = "쓰레기 같은 고민했구나";

        msg = string.Empty;
        pieceArr = scripttext.ToCharArray();
        RandomTex.gameObject.SetActive(true);

        for (int i = 0; i < pieceArr.Length; i++)
        {
            msg += pieceArr[i];



            RandomTex.text = msg;



            yield return new WaitForSeconds(0.17f);  // txtSpeed;
        }
        yield return new WaitForSeconds(3f);

        RandomTex.gameObject.SetActive(false);

        yield return new WaitForSeconds(3f);


        scripttext = "우때인 화이팅!!";

        msg = string.Empty;
        pieceArr = scripttext.ToCharArray();
        RandomTex.gameObject.SetActive(true);

        for (int i = 0; i < pieceArr.Length; i++)
        {
            msg += pieceArr[i];



            RandomTex.text = msg;



            yield return new WaitForSeconds(0.17f);  // txtSpeed;
        }
        yield return new WaitForSeconds(3f);

        RandomTex.gameObject.SetActive(false);

        yield return new WaitForSeconds(3f);



        scripttext = "당신이 무심코 던진 팩트\n누군가에겐 상처가 될수 있습니다.";

        msg = string.Empty;
        pieceArr = scripttext.ToCharArray();
        RandomTex.gameObject.SetActive(true);

        for (int i = 0; i < pieceArr.Length; i++)
        {
            msg += pieceArr[i];



            RandomTex.text = msg;



            yield return new WaitForSeconds(0.17f);  // txtSpeed;
        }
        yield return new WaitForSeconds(3f);

        RandomTex.gameObject.SetActive(false);

        yield return new WaitForSeconds(3f);


        scripttext = "어시 완료";

        msg = string.Empty;
        pieceArr = scripttext.ToCharArray();
        RandomTex.gameObject.SetActive(true);

        for (int i = 0; i < pieceArr.Length; i++)
        {
            msg += pieceArr[i];



            RandomTex.text = msg;



            // The last line types at 0.5 s per character instead of 0.17 s, so it appears about
            // three times slower.
            yield return new WaitForSeconds(0.5f);  // txtSpeed;
        }
        yield return new WaitForSeconds(3f);

        RandomTex.gameObject.SetActive(false);

        yield return new WaitForSeconds(3f);

        // The chatter restarts by name, so a later tutorial run can stop it again; the new round
        // picks and types a random line at once.
        StartCoroutine("CoSetRandomTex");




    }
}
