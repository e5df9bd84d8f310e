codeunit 50102 "Flow Mgt."
{
    [Scope('OnPrem')]
    procedure Release()
    begin
        Commit();
    end;
}
