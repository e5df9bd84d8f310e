xmlport 50302 "Deck Export"
{
    schema
    {
        textelement(Root)
        {
            tableelement(Item; "Deck Item")
            {
                fieldelement(No; Item."No.") { }
                trigger OnAfterGetRecord()
                begin
                    Counter += 1;
                end;
            }
        }
    }
    var
        Counter: Integer;
}
