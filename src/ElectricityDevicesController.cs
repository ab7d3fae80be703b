/*
 * Holds the data behind a device's menu operations and editable properties. ElecOperationItem
 * keeps a caption, an enabled flag and a callback list that it runs only while enabled. Each
 * ElecPropertyItem subclass keeps one typed value. Setting that value always raises
 * OnValueChanged, even when the input float rejects the value or the slider clamps it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.Threading;
using UnityEngine.Events;

public class ElecOperationItem
{
    private string caption;
    private bool isEnable;
    private System.Action Action;

    public string Caption { get => caption; set => caption = value; }
    public bool IsEnable { get => isEnable; set => isEnable = value; }

    public event System.Action OnAction
    {
        // Adds the handler without a lock by using compare-and-swap. If another thread replaced
        // Action between the read and the swap, CompareExchange returns that newer delegate and
        // the loop retries, so no subscription is lost.
        add
        {
            System.Action tmp;
            System.Action compare;
            do
            {
                tmp = this.Action;
                System.Action combine = (System.Action)System.Delegate.Combine(tmp, value);
                compare = tmp;
                tmp = System.Threading.Interlocked.CompareExchange(
                    ref this.Action, combine, compare
                    );
            }
            while (tmp != compare);
        }
        // Mirrors add. It removes the handler from a fresh snapshot of Action and retries until no
        // other thread has changed Action in between.
        remove
        {
            System.Action tmp;
            System.Action compare;
            do
            {
                tmp = this.Action;
                System.Action remove = (System.Action)System.Delegate.Remove(tmp, value);
                compare = tmp;
                tmp = System.Threading.Interlocked.CompareExchange(
                    ref this.Action, remove, compare
                    );
            }
            while (tmp != compare);
        }
    }

    /// <summary>
    /// 执行回调函数
    /// </summary>
    public void ExecuteAction()
    {
        // Does nothing while IsEnable is false, so callers can leave handlers attached and turn
        // the operation on or off with the flag alone.
        if (Action != null && IsEnable)
        {
            Action();
        }
    }
}

/// <summary>
/// 电气设备属性基类
/// </summary>
public abstract class ElecPropertyItem
{
    protected string name;
    protected bool editable;

    /// <summary>
    /// Because this is a public field and not an event, any holder can replace or invoke it
    /// directly. The null check in NotifyValueChanged covers the case with no listeners.
    /// </summary>
    public System.Action OnValueChanged;

    public string Name { get => name; set => name = value; }
    public bool Editable { get => editable; set => editable = value; }

    protected void NotifyValueChanged()
    {
        if (OnValueChanged != null)
            OnValueChanged();
    }
}

/// <summary>
/// 数值输入属性（默认为闭区域）
/// </summary>
public class ElecPropertyItemInputFloat : ElecPropertyItem
{
    private float _mix;
    private float _max;
    /// <summary>
    /// For example, with mix 0 closed and max 10 open, 0 and 9.9 are accepted and 10 is rejected.
    /// </summary>
    private bool _mixClosed = true;        // 为闭区间时mix是否包含
    private bool _maxClosed = true;        // 为闭区间时max是否包含
    private float _value;

    public ElecPropertyItemInputFloat(float value, float mix, bool mixClosed, float max, bool maxClosed)
    {
        _value = value; _mix = mix; _mixClosed = mixClosed; _max = max; _maxClosed = maxClosed;
    }

    public float Value { 
        get
        {
            return _value;
        }           
        set
        {
            // A value outside the range leaves _value unchanged, but the notification below still
            // fires. Listeners must reread Value and not assume their input was stored.
            if((_mixClosed?value >= _mix:value > _mix) && (_maxClosed? value <= _max : value < _max))
                    _value = value;

            NotifyValueChanged();     //主动触发通知事件         
        }
    }
}

/// <summary>
/// 开关属性
/// </summary>
public class ElecPropertyItemToggle : ElecPropertyItem
{
    private bool _value;

    public ElecPropertyItemToggle(bool value) { _value = value; }

    public bool Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value;
            NotifyValueChanged();     //主动触发通知事件         
        }
    }
}

/// <summary>
/// 滑杆型属性（float）
/// </summary>
public class ElecPropertyItemSliderFloat : ElecPropertyItem
{
    private float _value { get; set; }
    public float Value
    {
        get
        {
            return _value;
        }
        set
        {
            // Clamps the value instead of rejecting it. With ValueMin 0 and ValueMax 1, setting
            // 1.5 stores 1 and -2 stores 0, and listeners are notified either way.
            if(value < ValueMin)
                _value = ValueMin;
            else if(value > ValueMax)
                _value = ValueMax;
            else
                _value = value;

            NotifyValueChanged();     //主动触发通知事件         
        }
    }
    /// <summary>
    /// These bounds have private setters, so only code inside this class can change them.
    /// </summary>
    public float ValueMin { get; private set; }
    public float ValueMax { get; private set; }
    public bool WholeNumbers { get; private set; }
}

/// <summary>
/// 下拉列表类型属性（string）
/// </summary>
public class ElecPropertyItemDropdown : ElecPropertyItem
{
    private string _value;
    private string[] _options;

    public ElecPropertyItemDropdown(string value, string[] options) { _value = value; _options = options; }

    public string Value 
    {
        get
        {
            return _value;
        }
        set
        {
            // The value is not checked against Options, so any string is stored.
            _value = value;
            NotifyValueChanged();     //主动触发通知事件         
        }
    }
    public string[] Options 
    {
        get
        {
            return _options;
        }
        private set
        {
            _options = value;
        }
    }
}
