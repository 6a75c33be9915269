/*
 * Builds a room-designing window with a rectangle as the room and palettes of colour swatches,
 * seating, tables and artwork, each registered for mouse-down events. The choose_ methods act on
 * FCControls.LastEventSource. They either recolour the room or animate the clicked picture into a
 * fixed spot inside it. Four "Yes"/"No" flags, shared by build_window and the choose_ methods,
 * limit how many items can be placed. The Reset button is registered to Build_Window, which clears
 * the window, rebuilds every control and sets the flags back to "No".
 */
using Microsoft.SmallBasic.Library;
using Microsoft.SmallBasic.Library.Internal;
using FC;
internal sealed class _SmallBasicProgram
{
    /// <summary>
    /// The room is a 685 by 500 rectangle at (500, 200), so it spans x 500 to 1185 and y 200 to
    /// 700; every placement target below lies inside it.
    /// </summary>
    static Primitive room;
    static Primitive lblcolorselect;
    static Primitive lblseatingselect;
    static Primitive lbltableselect;
    static Primitive lblpaintingsselect;
    static Primitive x;
    static Primitive y;
    static Primitive rows;
    static Primitive cols;
    static Primitive size;
    static Primitive r;
    static Primitive c;
    static Primitive colors;
    static Primitive i;
    static Primitive seating;
    static Primitive table;
    static Primitive artwork;
    static Primitive btnreset;
    /// <summary>
    /// Flags hold the strings "Yes" or "No" and are compared as strings, so any other value counts
    /// as chosen.
    /// </summary>
    static Primitive seat1ischosen;
    static Primitive seat2ischosen;
    static Primitive tableischosen;
    static Primitive artworkischosen;
    static Primitive selectedcolor;
    /// <summary>
    /// seat1locx and seat2locx give the two seat slots on a shared y of locy.
    /// </summary>
    static Primitive seat1locx;
    static Primitive seat2locx;
    static Primitive locy;
    
    internal static void _Main()
    {
        SmallBasicApplication.BeginProgram();
        GraphicsWindow.Height = 725;
        GraphicsWindow.Width = 1200;
        GraphicsWindow.Title = "Room Designer";
        GraphicsWindow.BrushColor = "Black";
        build_window();
        seat1ischosen = "No";
        seat2ischosen = "No";
        // These slot coordinates are set only here, so they keep their values after a reset
        // rebuilds the window.
        seat1locx = 550;
        seat2locx = 850;
        locy = 500;
        tableischosen = "No";
        artworkischosen = "No";
        TextWindow.PauseIfVisible();
        SmallBasicApplication.EndProgram();
    }
    
    internal static void build_window()
    {
        // Clearing first means a reset starts from an empty window rather than stacking new
        // controls over the old ones.
        GraphicsWindow.Clear();
        room = FCControls.AddRectangle(685, 500);
        FCControls.Move(room, 500, 200);
        
        lblcolorselect = FCControls.AddLabel(500, 25, "Step 1 : Choose your room color");
        FCControls.Move(lblcolorselect, 0, 0);
        
        lblseatingselect = FCControls.AddLabel(500, 25, "Step 2 : Choose your seatings(up to 2)");
        FCControls.Move(lblseatingselect, 0, 100);
        
        lbltableselect = FCControls.AddLabel(500, 25, "Step 3 : Choose one table");
        FCControls.Move(lbltableselect, 0, 170);
        
        lblpaintingsselect = FCControls.AddLabel(500, 25, "Step 4 : Choose one artwork");
        FCControls.Move(lblpaintingsselect, 0, 470);
        
        // Swatch grid: 4 rows of 59 squares, 20 pixels each, starting at (10, 25). The last column
        // sits at 10 + 58 × 20 = 1170, ending at 1190 within the 1200-wide window, and y reaches
        // 105 after the loop.
        x = 10;
        y = 25;
        rows = 4;
        cols = 59;
        size = 20;
        for(r = 1; Primitive.ConvertToBoolean(r <= rows); r = r + 1)
        {
            for(c = 1; Primitive.ConvertToBoolean(c <= cols); c = c + 1)
            {
                GraphicsWindow.BrushColor = GraphicsWindow.GetRandomColor();
                // The inner call stores the swatch at column c of row r's array, and the outer
                // call writes that row back into colors at r.
                colors = Primitive.SetArrayValue(Primitive.SetArrayValue(FCControls.AddRectangle(size, size), Primitive.GetArrayValue(colors, r), c), colors, r);
                FCControls.Move(Primitive.GetArrayValue(Primitive.GetArrayValue(colors, r), c), x, y);
                FCControls.RegisterMouseDownEvent(Primitive.GetArrayValue(Primitive.GetArrayValue(colors, r), c), "Choose_Paint_Color");
                                
                x = x + size;
            }
            // x returns to the left margin and y moves down one swatch for the next row.
            x = 10;
            y = y + size;
        }
        
        x = 10;
        // Seating row starts at y = 105 + 25 = 130, with 20 images 60 pixels apart, from x = 10 to
        // 1150.
        y = y + 25;
        for(i = 1; Primitive.ConvertToBoolean(i <= 20); i = i + 1)
        {
            // The image path is the program's directory plus a numbered file, so the folders must
            // hold files 1 to 20.
            seating = Primitive.SetArrayValue(FCControls.AddImage(Program.Directory + "\\seating\\" + i + ".gif"), seating, i);
            FCControls.SetWidth(Primitive.GetArrayValue(seating, i), 50);
            FCControls.Move(Primitive.GetArrayValue(seating, i), x, y);
            FCControls.RegisterMouseDownEvent(Primitive.GetArrayValue(seating, i), "Choose_Seating");
            
            x = x + 60;
        }
        
        x = 10;
        // Tables start at y = 200.
        y = y + 70;
        for(i = 1; Primitive.ConvertToBoolean(i <= 15); i = i + 1)
        {
            table = Primitive.SetArrayValue(FCControls.AddImage(Program.Directory + "\\tables\\" + i + ".gif"), table, i);
            FCControls.SetWidth(Primitive.GetArrayValue(table, i), 60);
            FCControls.Move(Primitive.GetArrayValue(table, i), x, y);
            FCControls.RegisterMouseDownEvent(Primitive.GetArrayValue(table, i), "Choose_Table");
            
            x = x + 80;
            
            // x runs 10, 90, 170, 250, 330, then 410 exceeds 400, so each row holds five. The 15
            // tables fill rows at y 200, 300 and 400, leaving y at 500.
            if(Primitive.ConvertToBoolean(x > 400))
            {
                y = y + 100;
                x = 10;
            }
        }

        x = 10;
        // Artwork starts at y = 520, five per row 50 apart, giving rows at 520, 570, 620 and 670.
        y = y + 20;
        for(i = 1; Primitive.ConvertToBoolean(i <= 20); i = i + 1)
        {
            artwork = Primitive.SetArrayValue(FCControls.AddImage(Program.Directory + "\\paintings\\" + i + ".jpg"), artwork, i);
            FCControls.SetWidth(Primitive.GetArrayValue(artwork, i), 60);
            FCControls.Move(Primitive.GetArrayValue(artwork, i), x, y);
            FCControls.RegisterMouseDownEvent(Primitive.GetArrayValue(artwork, i), "Choose_Artwork");
            
            x = x + 80;
            
            if(Primitive.ConvertToBoolean(x > 400))
            {
                y = y + 50;
                x = 10;
            }
        }
        btnreset = FCControls.AddButton(100, 50, "Reset");
        FCControls.Move(btnreset, 1000, 425);
        FCControls.RegisterMouseDownEvent(btnreset, "Build_Window");
        // The flags are cleared here as well as in _Main, so pressing Reset allows new placements.
        seat1ischosen = "No";
        seat2ischosen = "No";
        tableischosen = "No";
        artworkischosen = "No";
    }

    internal static void choose_paint_color()
    {
        // The clicked swatch's own background becomes the room colour.
        selectedcolor = FCControls.GetBackground(FCControls.LastEventSource);
        FCControls.SetBackground(room, selectedcolor);
    }

    internal static void choose_seating()
    {
        // The first click fills slot 1 and the second fills slot 2; once both flags are "Yes",
        // further clicks do nothing.
        if(Primitive.ConvertToBoolean(seat1ischosen == "No"))
        {
            FCControls.MoveAsAnimation(FCControls.LastEventSource, seat1locx, locy, 500);
            FCControls.SetWidth(FCControls.LastEventSource, 135);
            seat1ischosen = "Yes";
        }
        else if(Primitive.ConvertToBoolean(seat2ischosen == "No"))
        {
            FCControls.MoveAsAnimation(FCControls.LastEventSource, seat2locx, locy, 500);
            FCControls.SetWidth(FCControls.LastEventSource, 135);
            seat2ischosen = "Yes";
        }
    }

    internal static void choose_table()
    {
        // Only the first table clicked is moved, to (690, 550), and widened to 120.
        if(Primitive.ConvertToBoolean(tableischosen == "No"))
        {
            FCControls.MoveAsAnimation(FCControls.LastEventSource, 690, 550, 500);
            FCControls.SetWidth(FCControls.LastEventSource, 120);
            tableischosen = "Yes";
        }
    }

    internal static void choose_artwork()
    {
        if(Primitive.ConvertToBoolean(artworkischosen == "No"))
        {
            // The first artwork clicked animates over 500 units to (690, 350) and is widened to
            // 100; later clicks are ignored until a reset.
            FCControls.MoveAsAnimation(FCControls.LastEventSource, 690, 350, 500);
            FCControls.SetWidth(FCControls.LastEventSource, 100);
            artworkischosen = "Yes";
        }
    }
}
