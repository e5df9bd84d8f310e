report 50301 "Deck List"
{
    dataset
    {
        dataitem(Item; "Deck Item")
        {
            trigger OnAfterGetRecord()
            begin
                Counter += 1;
                if Item."No." = '' then
                    exit;
            end;
        }
    }
    var
        Counter: Integer;
}
