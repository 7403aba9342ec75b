using System;
using BestHTTP;
using UnityEngine;

public class SignInManager
{
    // The server's date; MinValue until a server time arrived.
    public static DateTime m_serverDate = DateTime.MinValue;

    public static void setSignState(HTTPResponse response)
    {
        m_serverDate = HttpUtility.StrToDateTime(response.DataAsText).Date;
        Debug.Log("server date " + m_serverDate.ToString("yyyy-MM-dd"));
    }
}
