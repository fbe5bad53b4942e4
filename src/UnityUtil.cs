/*
 * Static helpers that give the MD5 hex digest of a string and format a number of seconds as an
 * hours, minutes and seconds clock string.
 */
using System;
using System.Text;
using System.Security.Cryptography;

using UnityEngine;

public class UnityUtil
{
    public static string MD5Encrypt(string str)
    {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        // The string is encoded as GB2312 before hashing, so non-ASCII text hashes differently
        // than it would under UTF-8.
        Encoding inputEncoding = Encoding.GetEncoding("gb2312");
        byte[] hashBytes = md5.ComputeHash(inputEncoding.GetBytes(str));

        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < hashBytes.Length; i++)
        {
            // Each of the 16 hash bytes becomes two lowercase hex digits, giving a 32-character
            // string.
            builder.Append(hashBytes[i].ToString("x2"));
        }
        return builder.ToString();
    }

    public static string getCountdown(int s)
    {
        string h,m,ss;

        // For example, 3725 seconds gives 01:02:05; Hours is only the hour part of the TimeSpan,
        // so whole days are dropped and 90000 seconds gives 01:00:00.
        TimeSpan time = new TimeSpan(0, 0, s);

        if (time.Hours < 10)
        {
            h = "0" + time.Hours;
        }
        else
        {
            h = "" + time.Hours;
        }

        if (time.Minutes < 10)
        {
            m = "0" + time.Minutes;
        }
        else
        {
            m = "" + time.Minutes;
        }

        if (time.Seconds < 10)
        {
            ss = "0" + time.Seconds;
        }
        else
        {
            ss = "" + time.Seconds;
        }

        return h + ":" + m + ":" + ss;
    }
}
