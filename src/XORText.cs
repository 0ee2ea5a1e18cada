/*
 * Reads and writes text lines that may be stored encoded, with each character XORed with a
 * repeating key and written as three-digit decimal codes. ReadFileLine is the entry point used by
 * the config readers: the global encryption flag decides whether it reads plain lines or decodes
 * them, and it also strips '|' comments. Writing XORs first and then converts to numbers, while
 * reading reverses that order, and because XOR with the same key undoes itself the text comes back
 * unchanged.
 */
using System;
using System.IO;

static class XORText
{
    public static string ConvNums2Chars(ref string strNums)
    {
        //takes a string of three-digit decimal codes and returns the equivalent characters
        int intI = 0;
        string strRtn = null;
        string strCharString = null;
        int intChar = 0;

        strRtn = "";
        // Each step takes three digits, so the input length must be a multiple of three; "065066"
        // gives "AB".
        for (intI = 0; intI <= strNums.Length - 1; intI = intI + 3)
        {
            strCharString = strNums.Substring(intI, 3);
            intChar = Convert.ToInt32(strCharString);
            strRtn = strRtn + Convert.ToChar(intChar);
        }
        return strRtn;
    }
    public static string ConvChars2Nums(ref string strChars)
    {
        //takes a string and returns a string of the three-digit decimal codes of its characters
        int intI = 0;
        int intVal = 0;
        string strChr = null;
        string strRtn = null;

        strRtn = "";
        for (intI = 0; intI <= strChars.Length - 1; intI++)
        {
            intVal = Convert.ToInt32(strChars[intI]);
            // D3 pads each code to three digits so ConvNums2Chars can split fixed groups; 'A' (65)
            // becomes "065".
            strChr = intVal.ToString("D3");
            strRtn = strRtn + strChr;
        }
        return strRtn;
    }

    public static string ReadXORFileLine(string strKey, ref TextReader twInFile)
    {
        string strInLine = null;
        string strLine = null;
        string strRtn = null;


        strInLine = twInFile.ReadLine();
        strLine = ConvNums2Chars(ref strInLine);
        strRtn = XORString(strKey, strLine);
        return strRtn;
    }

    public static void WriteXORFileLine(string strKey, ref TextWriter twOutFile, ref string strLine)
    {
        string strInLine = null;
        string strOutLine = null;

        strInLine = XORString(strKey, strLine);
        strOutLine = ConvChars2Nums(ref strInLine);
        twOutFile.WriteLine(strOutLine);
    }

    public static string XORString(string strKey, string strData)
    {
        string strRtn = null;
        int intIDataValue = 0;
        int intIData = 0;
        int intIKeyValue = 0;
        string strPadRtn = null;
        char[] chrData = strData.ToCharArray();
        char[] chrKey = strKey.ToCharArray();

        if (!(string.IsNullOrEmpty(strData)))
        {
            strPadRtn = "";
            for (intIData = 0; intIData <= strData.Length - 1; intIData++)
            {

                intIDataValue = Convert.ToInt16(chrData[intIData]);
                // The key index starts one position ahead: with a four-character key, data index 0
                // uses key index 1 and data index 3 wraps to key index 0.
                intIKeyValue = Convert.ToInt16(chrKey[(intIData + 1) % (strKey.Length)]);
                strPadRtn = strPadRtn + Convert.ToChar(intIDataValue ^ intIKeyValue);

            }
            strRtn = strPadRtn;

        }
        else
        {
            strRtn = "";
        }
        return strRtn;

    }
    public static string ReadFileLine(ref TextReader twFile)
    {
        string strLine = null;
        int intFnd = 0;
        do
        {
            if (LWGlobals.blnEncryptedFiles)
            {
                // Decoding happens before the '|' test, so comment markers are searched for in the
                // decoded text.
                strLine = XORText.ReadXORFileLine(LWGlobals.XOR_KEYWORD, ref twFile);
            }
            else
            {
                strLine = twFile.ReadLine();
            }
            //lines beginning with '|' are skipped (comments)
            intFnd = strLine.IndexOf("|");
        } while (!(intFnd != 0));
        // The loop repeats only while '|' is the first character; here a later '|' cuts the line,
        // so "Spanish  | note" becomes "Spanish".
        if (intFnd > -1)
        {
            //getting rid of comments at end of line
            strLine = strLine.Substring(0, intFnd);
            strLine = strLine.TrimEnd();
        }
        return strLine;
    }
}
