/*
 * Holds board elements in a linked list and draws them in list order, so items added with AddBack
 * paint over earlier ones and AddFront puts an item underneath. Before each DrawElement call the
 * list pushes layer, offset, zoom, view and color mode into the element. These settings therefore
 * live on the element and are overwritten on every draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TraxPrint
{
    public class PCBList : IDisposable
    {
        public PCBList()
        {
            pcbElements = new LinkedList<PCBElements>();
        }

        public int Count()
        {
            return pcbElements.Count;
        }

        public void AddFront(PCBElements element)
        {
            pcbElements.AddFirst(element);
        }

        public void AddBack(PCBElements element)
        {
            pcbElements.AddLast(element);
        }

        public void Clear()
        {
            pcbElements.Clear();
        }

        public void Draw(Graphics g, SizeF boardSize,
            PCBView view, PCBOutputMode colorMode,
            PCBLayers layer, float zoom, PointF offset)
        {
            PCBLayers elementLayer;

            foreach (PCBElements element in pcbElements) {
                elementLayer = element.Layer;
                // MultiLayer elements, such as vias, are drawn when the target is the top, bottom,
                // power or ground layer; all other elements need an exact layer match.
                if (((elementLayer) == PCBLayers.MultiLayer && (layer == PCBLayers.TopLayer)) ||
                    (elementLayer == PCBLayers.MultiLayer && layer == PCBLayers.BottomLayer) ||
                    (elementLayer == PCBLayers.MultiLayer && layer == PCBLayers.PowerPlane) ||
                    (elementLayer == PCBLayers.MultiLayer && layer == PCBLayers.GroundPlane) ||
                    elementLayer == layer)
                {
                    // CurrentLayer gets the target layer, not the element's own; PCBPad reads it
                    // to decide whether to draw relief rings on power and ground planes.
                    element.CurrentLayer = layer;
                    element.PrintOffset = offset;
                    element.Zoom = zoom;
                    element.ViewFrom = view;
                    element.ColorMode = colorMode;
                    element.DrawElement(g, boardSize);
                }
            }
        }

        /// <summary>
        /// cpLayers needs at least two entries. Index 1 is drawn first in Grayed mode as a
        /// background, with MultiLayer items only when it is top or bottom. Index 0 is then drawn
        /// in Positive mode over it, and both passes are viewed from the top.
        /// </summary>
        public void DrawCheckPlot(Graphics g, SizeF boardSize, PCBLayers[] cpLayers, float zoom, PointF offset)
        {
            PCBLayers elementLayer;

            foreach (PCBElements element in pcbElements) {
                elementLayer = element.Layer;
                if ((elementLayer == PCBLayers.MultiLayer && cpLayers[1] == PCBLayers.TopLayer) ||
                    (elementLayer == PCBLayers.MultiLayer && cpLayers[1] == PCBLayers.BottomLayer) ||
                    (elementLayer == cpLayers[1]))
                {
                    element.CurrentLayer = elementLayer;
                    element.PrintOffset = offset;
                    element.Zoom = zoom;
                    element.ViewFrom = PCBView.FromTop;
                    element.ColorMode = PCBOutputMode.Grayed;
                    element.DrawElement(g, boardSize);
                }
            }
            foreach (PCBElements element in pcbElements) {
                elementLayer = element.Layer;
                if (elementLayer == cpLayers[0])
                {
                    element.PrintOffset = offset;
                    element.Zoom = zoom;
                    element.ViewFrom = PCBView.FromTop;
                    element.ColorMode = PCBOutputMode.Positive;
                    element.DrawElement(g, boardSize);
                }
            }
        }

        /// <summary>
        /// Only empties the list; the elements' own Dispose methods are not called.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing) {
                pcbElements.Clear();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private LinkedList<PCBElements> pcbElements;
    }
}
