/*
 * Turns file drops on a chosen window into one process-wide event that carries the window handle
 * and the dropped paths. EnableDragDrop must be called for each window before drops there are
 * reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DALTENIA.Utilities
{
    public class ElevatedDragDropArgs : EventArgs
    {
        public IntPtr HWnd { get; set; }
        public List<string> Files { get; set; }
    }

    /// <summary>
    /// Raises ElevatedDragDrop with the files dropped on a window that called EnableDragDrop.
    /// </summary>
    public class ElevatedDragDropManager
    {
        public static readonly ElevatedDragDropManager Instance = new ElevatedDragDropManager();

        public event EventHandler<ElevatedDragDropArgs> ElevatedDragDrop;

        public void EnableDragDrop(IntPtr hWnd)
        {
            Control window = Control.FromHandle(hWnd);
            window.AllowDrop = true;
            // Shows the copy cursor only when the drag carries a file list.
            window.DragEnter += (s, e) => e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
            window.DragDrop += (s, e) =>
            {
                string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
                // A drop without a string array of paths, or with no subscriber, is ignored.
                if (files != null && ElevatedDragDrop != null)
                    ElevatedDragDrop(this, new ElevatedDragDropArgs { HWnd = hWnd, Files = files.ToList() });
            };
        }
    }
}
