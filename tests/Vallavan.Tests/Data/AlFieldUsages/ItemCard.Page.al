page 50104 "Probe Item Card"
{
    SourceTable = "Probe Item";
}
