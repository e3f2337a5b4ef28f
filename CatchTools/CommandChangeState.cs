using System.Collections.Generic;

namespace CatchTools
{
    // Undo/redo commands for a change of state (move, resize, properties)
    class CommandChangeState : Command
    {
        // Clones of the selected objects before and after the change
        private List<DrawObject> listBefore;
        private List<DrawObject> listAfter;

        /// <summary>
        /// Takes the old state: a clone of every selected object. Call it before the change.
        /// </summary>
        public CommandChangeState(GraphicsList graphicsList)
        {
            FillList(graphicsList, ref listBefore);
        }

        /// <summary>
        /// Takes the new state, after the change.
        /// </summary>
        public void NewState(GraphicsList graphicsList)
        {
            FillList(graphicsList, ref listAfter);
        }

        public override void Undo(GraphicsList list)
        {
            ReplaceObjects(list, listBefore);
        }

        public override void Redo(GraphicsList list)
        {
            ReplaceObjects(list, listAfter);
        }

        /// <summary>
        /// Each object of the list whose ID is in the stored state is replaced by its stored clone.
        /// Objects deleted in the meantime are not brought back.
        /// </summary>
        private void ReplaceObjects(GraphicsList graphicsList, List<DrawObject> list)
        {
            if (list == null)
            {
                return;
            }
            for (int i = 0; i < graphicsList.Count; i++)
            {
                foreach (DrawObject stored in list)
                {
                    if (stored.ID == graphicsList[i].ID)
                    {
                        // A fresh clone goes in, so later edits never reach the stored state.
                        DrawObject clone = stored.Clone();
                        // The straightening reads the perspective frame through StaticValue.
                        if (graphicsList[i] == StaticValue.drawMagic)
                        {
                            StaticValue.drawMagic = (DrawMagic)clone;
                        }
                        graphicsList.Replace(i, clone);
                        break;
                    }
                }
            }
        }

        private void FillList(GraphicsList graphicsList, ref List<DrawObject> listToFill)
        {
            listToFill = new List<DrawObject>();
            foreach (DrawObject drawObject in graphicsList.Selection)
            {
                listToFill.Add(drawObject.Clone());
            }
        }
    }
}
