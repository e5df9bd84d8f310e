/*
 * Numbers thirteen page trigger events as byte values 0 through 12, each set explicitly so the
 * values stay stable.
 */
namespace Vallavan.Index;

public enum PageTriggerEvent : byte
{
    OnOpenPageEvent = 0,
    OnClosePageEvent = 1,
    OnAfterGetCurrRecordEvent = 2,
    OnAfterGetRecordEvent = 3,
    OnNewRecordEvent = 4,
    OnInsertRecordEvent = 5,
    OnModifyRecordEvent = 6,
    OnDeleteRecordEvent = 7,
    OnQueryClosePageEvent = 8,
    OnBeforeValidateEvent = 9,
    OnAfterValidateEvent = 10,
    OnBeforeActionEvent = 11,
    OnAfterActionEvent = 12,
}
