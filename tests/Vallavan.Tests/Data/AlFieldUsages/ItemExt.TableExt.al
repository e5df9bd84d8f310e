tableextension 50150 "Probe Item Ext" extends "Probe Item"
{
    procedure IsFree(): Boolean
    begin
        exit(Price = 0);
    end;
}
