/*
 * Declares the shared enums and event delegates for the F7000 project types. The enums cover
 * alarm, schedule, MQTT topic and recipe kinds. The handlers pass a sender with a Guid array, a
 * single MQTT connection or topic, a password structure, recipe arguments, or the focused-row
 * arguments of a DevExpress grid. MqttCompiler writes MQTopicAction and MQTopicPubMode as ints, so
 * renumbering those changes its binary output.
 */
using System;
using DevExpress.XtraGrid.Views.Base;

namespace Vallera.DalmeRio.Project.F7000
{
    public enum ActiveAlarm : int
    {
        DigitalAlarm = 0,
        AnalogyAlarm = 1,
    }

    public delegate void AlarmChangedEventHandler(object sender, Guid[] list);

    public enum AlarmEditorType : int
    {
        Analogy = 0,
        Digit = 1,
    }

    public enum BitControlType : int
    {
        PositiveEdge = 0,
        NegativeEdge = 1,
        Both = 2,
    }

    public delegate void ConnectChangedEventHandler(object sender, Guid[] list);

    public delegate void DataChangeEventHandler(object sender, PassWordStructural structure);

    public enum DataCoded : int
    {
        BCD = 0,
        Decimal = 1,
    }

    /// <summary>
    /// The values 0 to 6 run from Year down to Second, with Week between Day and Hour.
    /// </summary>
    public enum DateFlagIndex : int
    {
        Year = 0,
        Month = 1,
        Day = 2,
        Week = 3,
        Hour = 4,
        Minute = 5,
        Second = 6,
    }

    public enum Direction : int
    {
        Left = 0,
        Right = 1,
        Up = 2,
        Down = 3,
    }

    public delegate void EventMQConnection(object sender, MQConnection mqConnection);

    public delegate void EventMQPubTopic(object sender, MQPubTopic mqTopic);

    public delegate void EventMQSubTopic(object sender, MQSubTopic mqTopic);

    public delegate void FocusedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public enum FramePosition : int
    {
        Up = 0,
        Down = 1,
        Left = 2,
        Right = 3,
    }

    public delegate void LangageEventHandler1(int index);

    public delegate void LangageEventHandler2(int index, int ref_index);

    /// <summary>
    /// MqttCompiler writes these in XML as StoreToTag, SMS and publishtag.
    /// </summary>
    public enum MQTopicAction : int
    {
        SaveToTag = 0,
        SMS = 1,
        PublishTag = 2,
    }

    public enum MQTopicMode : int
    {
        Sub = 0,
        Pub = 1,
    }

    /// <summary>
    /// In XML only PubByCycle and PubWhenValueChanged get a mode name; PubWhenOtherValueChanged is
    /// written as an empty mode.
    /// </summary>
    public enum MQTopicPubMode : int
    {
        PubByCycle = 0,
        PubWhenValueChanged = 1,
        PubWhenOtherValueChanged = 2,
    }

    public delegate void PortChangedEventHandler(object sender);

    public enum Position : int
    {
        Up = 0,
        Down = 1,
    }

    public delegate void RecipeActionEventHandler(object sender, RecipeActionArgs e);

    /// <summary>
    /// Tables, columns and rows each have add, delete and update operations; only columns and rows
    /// also have a move.
    /// </summary>
    public enum RecipeActionType : int
    {
        Table_Add = 0,
        Table_Delete = 1,
        Table_Update = 2,
        Column_Add = 3,
        Column_Delete = 4,
        Column_Move = 5,
        Column_Update = 6,
        Row_Add = 7,
        Row_Delete = 8,
        Row_Move = 9,
        Row_Update = 10,
    }

    public delegate void SamplingChangedEventHandler(object sender, Guid[] list);

    public enum ScheduleActionType : int
    {
        DataCopy = 0,
        RTC_Transmission = 1,
        RunMacro = 2,
        RTC_Transmission2 = 3,
        /// <summary>Inverts a bit; named by ScheduleManager, no action of this kind is built.</summary>
        Bit_Not = 4,
    }

    public enum ScheduleDataType : int
    {
        DateAndTime = 0,
        Bit_Control = 1,
        Timer = 2,
    }

    public delegate void VariableChangedEventHandler(object sender, Guid[] list);
}
