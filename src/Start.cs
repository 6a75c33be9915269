/// <summary>
/// Runs _SmallBasicProgram._Main on a single-threaded apartment thread, as Windows Forms expects.
/// </summary>
static class Start
{
    [System.STAThread]
    static void Main()
    {
        _SmallBasicProgram._Main();
    }
}
