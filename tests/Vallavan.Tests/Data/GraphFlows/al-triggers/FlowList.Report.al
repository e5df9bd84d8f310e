report 50104 "Flow List"
{
    dataset
    {
        dataitem(Item; "Flow Item")
        {
            trigger OnAfterGetRecord()
            var
                Mgt: Codeunit "Flow Mgt.";
            begin
                Mgt.Release();
            end;
        }
    }
}
