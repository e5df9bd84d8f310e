page 50103 "Flow Card"
{
    SourceTable = "Flow Item";

    layout
    {
        area(Content)
        {
            field(Price; Rec.Price)
            {
                trigger OnValidate()
                var
                    Mgt: Codeunit "Flow Mgt.";
                begin
                    Mgt.Release();
                end;
            }
        }
    }

    actions
    {
        area(Processing)
        {
            action(ReleaseIt)
            {
                trigger OnAction()
                var
                    Mgt: Codeunit "Flow Mgt.";
                begin
                    Mgt.Release();
                end;
            }
        }
    }
}
