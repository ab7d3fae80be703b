// Menu item states for LabMenu.iMenuState; VALUE (2) shows the item in the menu of show type 2, as Canvas3Script reads it.
public enum KeyValueCommand
{
    VALUE = 2
}
