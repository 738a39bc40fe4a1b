/*
 * Groups the callback delegate signatures used by panels and list items, written as
 * GameDelegate.Name.
 */
using FairyGUI;
using DG.Tweening;
using UnityEngine;

public class GameDelegate
{
    public delegate void VoidCallBack();

    public delegate void IntCallBack(int val);

    public delegate void NoticeCallBack(NoticeData data);

    public delegate void StringCallBack(string str, Texture img);
    public delegate void StringCallBack1(string str);
}
