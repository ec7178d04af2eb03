/*
 * Routes mouse events and paint calls from an image display to one of three overlay tools (value
 * readout, magic-wand contrast selection, distance measurement), chosen by activeTool. setTool
 * switches tools and keeps each tool's active flag in step; the magic tool's selection state is
 * cleared whenever another tool or none is chosen. The magic and distance tools keep the shared
 * Imagefuns from construction, while the value tool gets it with each call. Events go only to
 * tools that handle them: clicks only to the magic tool, press and release to magic and distance,
 * and move and draw to all three.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows;

namespace GUI_test
{
    public class ImageTools
    {
        //display
        public DISP_TOOL activeTool;
        public Imagefuns image;

        public showValueTool showVal;
        public magicTool magictool;
        public distanceTool distancetool;

        /// <summary>
        /// The same Imagefuns instance is handed to both tools, so every tool reads and changes one
        /// image.
        /// </summary>
        public ImageTools(Imagefuns imag) {
            activeTool = DISP_TOOL.NONE;
            image = imag;

            showVal = new showValueTool();

            magictool = new magicTool();
            magictool.imag = imag;

            distancetool = new distanceTool();
            distancetool.imag = imag;
        }

        /// <summary>
        /// Only the magic tool reacts to clicks; with NONE or any other tool the click is dropped.
        /// </summary>
        public void mouseclick(object sender, MouseEventArgs e) {
            switch (activeTool) {
                case DISP_TOOL.MAGIC:
                    magictool.mouseclick(sender,e);
                    break;
            }

        }
        /// <summary>
        /// The value tool is absent here, so it works on movement alone and never needs a press.
        /// </summary>
        public void mousedown(object sender, MouseEventArgs e)
        {
            switch (activeTool)
            {
                case DISP_TOOL.MAGIC:
                    magictool.mousedown(sender, e);
                    break;
                case DISP_TOOL.DISTANCE:
                    distancetool.mousedown(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Mouse movement goes to every tool that is active.
        /// </summary>
        public void mousemove(object sender, MouseEventArgs e) {
            switch (activeTool) {
                case DISP_TOOL.CLICKVAL:
                    showVal.mousemove(sender,e,image);
                    break;
                case DISP_TOOL.MAGIC:
                    magictool.mousemove(sender,e);
                    break;
                case DISP_TOOL.DISTANCE:
                    distancetool.mousemove(sender, e);
                    break;
            }
        }

        public void mouseup(object sender, MouseEventArgs e) {
            switch (activeTool) {
                case DISP_TOOL.MAGIC:
                    magictool.mouseup(sender, e);
                    break;
                case DISP_TOOL.DISTANCE:
                    distancetool.mouseup(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Only the value tool handles leaving the control.
        /// </summary>
        public void mouseleave(object sender) {
            switch (activeTool) {
                case DISP_TOOL.CLICKVAL:
                    showVal.mouseleave(sender);
                    break;
            }
        }

        /// <summary>
        /// Paints the active tool's overlay onto the given buffer; with NONE nothing is drawn.
        /// </summary>
        public void draw(object sender, Graphics graph_buffer) {
            switch (activeTool) {
                case DISP_TOOL.CLICKVAL:
                    showVal.draw(sender, graph_buffer, image);
                    break;

                case DISP_TOOL.MAGIC:
                    magictool.draw(sender,graph_buffer);
                    break;
                case DISP_TOOL.DISTANCE:
                    distancetool.draw(sender, graph_buffer);
                    break; 
            }

        }

        /// <summary>
        /// Each case sets all three active flags, so exactly one tool, or none, is marked active.
        /// </summary>
        public void setTool(DISP_TOOL tool) {
            activeTool = tool;

            switch (tool) {
                case DISP_TOOL.NONE:
                    showVal.active = false;
                    magictool.active = false;
                    magictool.reset();
                    distancetool.active = false;
                    break;
                case DISP_TOOL.CLICKVAL:
                    showVal.active = true;
                    magictool.active = false;
                    magictool.reset();
                    distancetool.active = false;
                    break;

                // The magic tool is not reset here, so choosing MAGIC again keeps its earlier
                // rectangle and drawing state.
                case DISP_TOOL.MAGIC:
                    showVal.active = false;
                    magictool.active = true;
                    distancetool.active = false;
                    break;
                case DISP_TOOL.DISTANCE:
                    showVal.active = false;
                    magictool.active = false;
                    magictool.reset();
                    distancetool.active = true;
                    break;
                // Values not listed behave like NONE for the flags, but activeTool still holds
                // that value, so every dispatch switch ignores it.
                default:
                    showVal.active = false;
                    magictool.active = false;
                    magictool.reset();
                    distancetool.active = false;
                    break;
            }
        }
     }
}
