namespace TalneRo.Controls
{
    using TalneRo.Controls.Base;

    /// <summary>
    /// Raised when a Selveno control's value changes; value is the control's text. Returning false
    /// tells the control the handler rejected or changed the value.
    /// </summary>
    public delegate bool CControlEvent(object sender, string value);

    /// <summary>
    /// Which tag GetDataIndex reads: the control's Tag or one of CTag1..CTag4.
    /// </summary>
    public enum EnuControlTags
    {
        Tag,
        Tag1,
        Tag2,
        Tag3,
        Tag4
    }

    /// <summary>
    /// Members shared by SelvenoLabel, SelvenoTextBox and SelvenoComboBox, which map a control to a
    /// data record through its tags.
    /// </summary>
    public interface ISelvenoControl
    {
        event CControlEvent CValueChanged;
        object Tag { get; set; }
        string CTag1 { get; set; }
        string CTag2 { get; set; }
        string CTag3 { get; set; }
        string CTag4 { get; set; }
        string CValue { get; set; }
        int CID { get; set; }
        string CExp { get; set; }
        string CValueTypeString { get; set; }
        bool CTRL_Flag { get; set; }
        bool Enabled { get; set; }
        bool Visible { get; set; }
        string CToolTip { get; set; }
        Theme ThemeStyle { get; set; }
        string CName { get; set; }
        string CInfo { get; set; }
        string GetDataIndex(EnuControlTags gTag);
    }
}
