/*
 * Drives the Room Designer program through its real window, pressing controls as a user would and
 * checking where they end up. Run hooks Application.Idle before calling _Main. Once the message
 * loop idles, the handler finds the form, raises MouseDown on the chosen controls and pumps
 * messages so each glide finishes. It then records the controls and closes the form, which lets
 * _Main return. Controls are addressed by the order in which they were added, fixed in the
 * constants below.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class RoomDesignerTests
{
    // Places of the controls in the order that build_window adds them.
    const int Room = 0, Square = 5, Seat = 241, Table = 261, Artwork = 276, Reset = 296;

    Form window;

    // Starts the program, presses the controls at these places and lets each glide end; returns the controls, oldest first.
    Control[] Run(params int[] places)
    {
        Control[] shown = null;
        EventHandler idle = null;
        idle = (sender, e) =>
        {
            // Removed first so the handler runs only once, not on every later idle.
            Application.Idle -= idle;
            window = Application.OpenForms[0];
            foreach (var place in places)
            {
                // The stub's Add brings each new control to the front, so Controls holds the
                // newest first and Count - 1 - place is the place-th added. OnMouseDown is
                // protected, hence the reflection.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window.Controls[window.Controls.Count - 1 - place], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                // Glide timers tick only while messages are pumped, so this loop calls DoEvents
                // for 0.7 s after each press.
                for (var end = DateTime.Now.AddSeconds(0.7); DateTime.Now < end;)
                {
                    Application.DoEvents();
                }
            }
            shown = window.Controls.Cast<Control>().Reverse().ToArray();
            // Closing the form ends the Application.Run in EndProgram, so _Main returns and shown
            // can be handed back.
            window.Close();
        };
        Application.Idle += idle;
        _SmallBasicProgram._Main();
        return shown;
    }

    [Fact]
    public void StartShowsTheRoomTheStepsAndEveryChoice()
    {
        var shown = Run();
        // Size.ToString gives "{Width=1200, Height=725}", so title and client size are checked in
        // one string.
        Assert.Equal("Room Designer " + new Size(1200, 725), window.Text + " " + window.ClientSize);
        Assert.Equal(Color.Black.ToArgb(), shown[Room].BackColor.ToArgb());
        // Only the first six characters count, so a Step caption may carry more text, but the
        // Reset caption must be exactly "Reset".
        Assert.Equal(new[] { "Step 1", "Step 2", "Step 3", "Step 4", "Reset" }, new[] { 1, 2, 3, 4, Reset }.Select(place => string.Concat(shown[place].Text.Take(6))));
        Assert.Equal(new[] { new Rectangle(500, 200, 685, 500), new Rectangle(1170, 85, 20, 20), new Rectangle(1150, 130, 50, 50), new Rectangle(330, 400, 60, 60), new Rectangle(330, 670, 60, 40), new Rectangle(1000, 425, 100, 50) }, new[] { Room, Seat - 1, Table - 1, Artwork - 1, Reset - 1, Reset }.Select(place => shown[place].Bounds));
    }

    [Fact]
    public void APaletteSquarePaintsTheRoom()
    {
        var shown = Run(Square + 7);
        Assert.Equal(shown[Square + 7].BackColor.ToArgb(), shown[Room].BackColor.ToArgb());
    }

    [Fact]
    public void UpToTwoSeatsGlideIntoTheRoom()
    {
        var shown = Run(Seat, Seat + 1, Seat + 2);
        // The first two seats land in the room at 135 by 135, while the third stays at its palette
        // place.
        Assert.Equal(new[] { new Rectangle(550, 500, 135, 135), new Rectangle(850, 500, 135, 135), new Rectangle(130, 130, 50, 50) }, shown.Skip(Seat).Take(3).Select(seat => seat.Bounds));
    }

    [Fact]
    public void OneTableGoesIntoTheRoom()
    {
        var shown = Run(Table, Table + 1);
        Assert.Equal(new[] { new Rectangle(690, 550, 120, 120), new Rectangle(90, 200, 60, 60) }, shown.Skip(Table).Take(2).Select(table => table.Bounds));
    }

    [Fact]
    public void OneArtworkGoesOnTheWall()
    {
        var shown = Run(Artwork, Artwork + 1);
        // SetWidth scales the height by integer division; a 60 by 40 picture set to 100 wide gives
        // 40 * 100 / 60 = 66.
        Assert.Equal(new[] { new Rectangle(690, 350, 100, 66), new Rectangle(90, 520, 60, 40) }, shown.Skip(Artwork).Take(2).Select(artwork => artwork.Bounds));
    }

    [Fact]
    public void ResetBuildsTheWindowAnewAndFreesTheChoices()
    {
        // After Reset, the earlier seat is back at its palette place, and the later picks take the
        // room spots that Reset freed.
        var shown = Run(Seat, Seat + 1, Table, Artwork, Reset, Seat + 2, Table + 1, Artwork + 1);
        Assert.Equal(new[] { new Rectangle(10, 130, 50, 50), new Rectangle(550, 500, 135, 135), new Rectangle(690, 550, 120, 120), new Rectangle(690, 350, 100, 66) }, new[] { Seat, Seat + 2, Table + 1, Artwork + 1 }.Select(place => shown[place].Bounds));
    }
}
