pageextension 50151 "Probe Item Card Ext" extends "Probe Item Card"
{
    trigger OnOpenPage()
    begin
        if Price = 0 then
            exit;
        if Colour = "Probe Colour"::Blue then
            exit;
    end;
}
