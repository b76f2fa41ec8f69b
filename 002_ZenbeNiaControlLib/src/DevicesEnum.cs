/*
 * Style options for borders, message icons, dialog buttons and progress bars; the first member of
 * each is its default value.
 */
namespace ZenbeNia.ControlLib
{
    public enum BorderType { None, Normal, ForthCorner };

    public enum MessageIcon { Infomation, Warning, Error,None,Question,OK };

    public enum DialogStyle { Normal, YesNo };

    public enum ProgressBarStyle { Classic, Continuous, Cycle }
}
