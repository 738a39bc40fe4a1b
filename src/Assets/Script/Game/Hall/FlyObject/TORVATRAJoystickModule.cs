/*
 * Drives an on-screen virtual joystick. A press on the touch area claims one touch id, moves of
 * that touch drag the thumb button within radius of a start point, and release tweens the thumb
 * back to the base's rest center. Move and release listeners sit on the Stage only while a touch
 * is held, so a drag outside the touch area is still tracked. Subscribers from AddMoveEvent get a
 * scaled direction vector on each move, and those from AddEndEvent are told when the touch ends.
 */
using DG.Tweening;
using FairyGUI;
using System;
using UnityEngine;

public class TORVATRAJoystickModule : EventDispatcher
{
    public TORVATRAJoystickModule(GComponent mainView)
    {
        _button     = mainView.GetChild("joytick_thumb").asButton;
        _button.changeStateOnClick = false;
        _thumb      = _button.GetChild("n1");
        _touchArea  = mainView.GetChild("left_zhezhao");
        _center     = mainView.GetChild("game_yaogan_01");

        // Rest center of the base image, used to put both the base and the thumb back after a
        // touch.
        _InitX      = _center.x + _center.width / 2;
        _InitY      = _center.y + _center.height / 2;

        // -1 marks that no touch is being tracked.
        touchId = -1;

        //默认杆半径80
        radius = 80;
        _touchArea.onTouchBegin.Add(onTouchDown);
    }

    /// <summary>
    /// 半径
    /// </summary>
    public int radius { get; set; }

    /// <summary>
    /// 添加移动委托
    /// </summary>
    /// <param name="p_action"></param>
    public void AddMoveEvent(Action<Vector3> p_action)
    {
        _onMove += p_action;
    }

    /// <summary>
    /// 移除移动委托
    /// </summary>
    /// <param name="p_action"></param>
    public void RemoveMoveEvent(Action<Vector3> p_action)
    {
        _onMove -= p_action;
    }

    /// <summary>
    /// 添加停止移动委托
    /// </summary>
    /// <param name="p_action"></param>
    public void AddEndEvent(Action p_action)
    {
        _onEnd += p_action;
    }

    /// <summary>
    /// 移除停止移动委托
    /// </summary>
    /// <param name="p_action"></param>
    public void RemoveEndEvent(Action p_action)
    {
        _onEnd -= p_action;
    }

    /// <summary>
    /// 触发移动委托
    /// </summary>
    public void SendMoveEvent(Vector3 p_dirction)
    {
        if (_onMove != null) _onMove(p_dirction);
    }

    /// <summary>
    /// 触发停止移动委托
    /// </summary>
    public void SendEndEvent()
    {
        if (_onEnd != null) _onEnd();
    }

    /// <summary>
    /// 结束触摸
    /// </summary>
    public void EndTouch()
    {
        // Resets at once without the return tween, for ending a touch from outside; it clears the
        // same state that OnTouchUp's tween completion clears.
        _tweener        = null;
        _button.selected = false;
        _thumb.rotation = 0;
        _center.visible = true;
        _center.x       = _InitX - _center.width / 2;
        _center.y       = _InitY - _center.height / 2;
        touchId         = -1;

        Stage.inst.onTouchMove.Remove(OnTouchMove);
        Stage.inst.onTouchEnd.Remove(OnTouchUp);
        SendEndEvent();
    }

    /// <summary>
    /// 触发
    /// </summary>
    /// <param name="context"></param>
    public void Trigger(EventContext context)
    {
        onTouchDown(context);
    }

    /// <summary>
    /// 触摸  按下  摇杆
    /// </summary>
    /// <param name="context"></param>
    private void onTouchDown(EventContext context)
    {
        // A second finger is ignored while one touch is held.
        if (touchId == -1)
        {
            InputEvent evt = (InputEvent)context.data;
            touchId = evt.touchId;

            // Stops a return tween still running from the last release so it cannot pull the thumb
            // away from the new press.
            if (_tweener != null)
            {
                _tweener.Kill(false);
                _tweener = null;
            }

            Vector2 pt = GRoot.inst.GlobalToLocal(new Vector2(evt.x, evt.y));
            float bx = pt.x;
            float by = pt.y;

            _button.selected = true;
            // In dynamic mode the press point is clamped to the touch area and the base jumps
            // there. Otherwise the base stays put and the thumb goes under the finger, with its
            // offset from the base center clamped on the first move.
            if (_dynamic)
            {
                if (bx < 0) bx = 0;
                else if (bx > _touchArea.width) bx = _touchArea.width;

                if (by > GRoot.inst.height) by = GRoot.inst.height;
                else if (by < _touchArea.y) by = _touchArea.y;
            }
            _lastStageX = bx;
            _lastStageY = by;
            if (_dynamic)
            {
                _startStageX = bx;
                _startStageY = by;
                _center.visible = true;
                _center.x = bx - _center.width / 2;
                _center.y = by - _center.height / 2;

                _button.x = bx - _button.width / 2;
                _button.y = by - _button.height / 2;
            }
            else
            {
                _startStageX = _center.x + _center.width / 2;
                _startStageY = _center.y + _center.height / 2;

                _button.x = bx - _button.width / 2;
                _button.y = by - _button.height / 2;
            }
            Stage.inst.onTouchMove.Add(OnTouchMove);
            Stage.inst.onTouchEnd.Add(OnTouchUp);
        }
    }

    /// <summary>
    /// 触摸取消
    /// </summary>
    /// <param name="context"></param>
    private void OnTouchUp(EventContext context)
    {
        
        InputEvent evt = (InputEvent)context.data;
        if (touchId != -1 && evt.touchId == touchId)
        {
            touchId = -1;

            if (_dynamic)
                _center.visible = false;

            // The thumb slides back over 0.3 seconds, but the listeners are removed and the end
            // event is sent now, not when the tween finishes.
            _tweener = _button.TweenMove(new Vector2(_InitX - _button.width / 2, _InitY - _button.height / 2), 0.3f).OnComplete(delegate ()
            {
                _tweener = null;
                _button.selected = false;
                _thumb.rotation = 0;
                _center.visible = true;
                _center.x = _InitX - _center.width / 2;
                _center.y = _InitY - _center.height / 2;
            });


            Stage.inst.onTouchMove.Remove(OnTouchMove);
            Stage.inst.onTouchEnd.Remove(OnTouchUp);
            SendEndEvent();
        }
    }

    /// <summary>
    /// 触摸移动
    /// </summary>
    /// <param name="context"></param>
    private void OnTouchMove(EventContext context)
    {
        InputEvent evt = (InputEvent)context.data;

        if (touchId != -1 && evt.touchId == touchId)
        {
            Vector2 pt = GRoot.inst.GlobalToLocal(new Vector2(evt.x, evt.y));
            float bx = pt.x;
            float by = pt.y;
            // The finger's movement since the last event is added to the thumb's position, and the
            // offset is then measured from the start point.
            float moveX = bx - _lastStageX;
            float moveY = by - _lastStageY;
            _lastStageX = bx;
            _lastStageY = by;
            float buttonX = _button.x + moveX;
            float buttonY = _button.y + moveY;

            float offsetX = buttonX + _button.width / 2 - _startStageX;
            float offsetY = buttonY + _button.height / 2 - _startStageY;

            float rad = Mathf.Atan2(offsetY, offsetX);
            float degree = rad * 180 / Mathf.PI;

            // Each axis is clamped to the circle point at the same angle. With radius 80, offset
            // (60, 80) has an angle of about 53.13 degrees, so maxX is 48 and maxY is 64; both are
            // exceeded, giving (48, 64) at distance 80. Offset (120, 0) gives (80, 0).
            float maxX = radius * Mathf.Cos(rad);
            float maxY = radius * Mathf.Sin(rad);
            if (Mathf.Abs(offsetX) > Mathf.Abs(maxX))
            {
                offsetX = maxX;
            }
            if (Mathf.Abs(offsetY) > Mathf.Abs(maxY))
            {
                offsetY = maxY;
            }
            buttonX = _startStageX + offsetX;
            buttonY = _startStageY + offsetY;

            if (buttonX < 0) buttonX = 0;
            if (buttonY > GRoot.inst.height) buttonY = GRoot.inst.height;

            _button.x = buttonX - _button.width / 2;
            _button.y = buttonY - _button.height / 2;

            // Dividing by 80 gives length 1 at full deflection with the default radius, so (48,
            // 64) becomes (0.6, 0, -0.8). Screen y grows downward, so it is negated into z to make
            // an upward drag positive.
            SendMoveEvent(new Vector3(offsetX, 0, -offsetY) / 80);
        }
    }

    /// <summary>
    /// When true, each press moves the base to the touch point instead of using its fixed position.
    /// </summary>
    private bool _dynamic;

    private float _InitX;
    private float _InitY;

    private float _startStageX;
    private float _startStageY;

    private float _lastStageX;
    private float _lastStageY;

    private GButton _button;
    private GObject _touchArea;
    private GObject _thumb;


    private GObject _center;

    private int touchId;
    private Tweener _tweener;

    private Action<Vector3> _onMove;
    private Action _onEnd;
}
