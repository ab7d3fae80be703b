// How a dragged part may move; the value is Lab3D.TranslateControl.type (0 free, 1 within min/max, 2 on the line, 3 on the segment lineBegin-lineEnd).
public enum TranslateLimitType
{
    FREE,
    CUBE,
    LINE,
    SEGMENT
}
