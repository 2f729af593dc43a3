/*
 * Serializable ad records: AD_Data wraps a list of AD_Item entries, each holding an ADID string
 * array and an OPENID; private constructors pre-create the list and a four-slot array.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 广告调用服务器Json
/// </summary>
[Serializable]
public class AD_Data
{
    //The Ad_Item
    [SerializeField]
    public List<AD_Item> m_Data;

    //构造函数初始化
    private AD_Data()
    {
        this.m_Data = new List<AD_Item>();
    }
}

[Serializable]
public class AD_Item
{
    //广告id
    public string[] ADID;
    //打开连接
    public string OPENID;

    //构造函数初始化
    private AD_Item()
    {
        ADID = new string[4];
    }
}
