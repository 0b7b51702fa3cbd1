/*
 * Keeps the drawings of one chart control and ties them to its Paint, MouseDown and MouseMove
 * events. Paint draws every object clipped to its area. Clicks while the control is Designing
 * build a new object from ObjectType one control point at a time, and mouse moves drag the points
 * not yet fixed. Serialize and Deserialize store the objects as XML, with areas as indexes and
 * settings found through TypeDescriptor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using JalveVel.Controls.BarChart.Win;
using Serilog;

namespace JalveVel.Controls.BarChart.Objects
{
    /// <summary>
    /// The drawings of one chart control: draws them over the chart, lets the user place a new
    /// one (ObjectType set while the control is Designing: each click fixes the next control
    /// point, the mouse moves the rest) and saves them to and from XML with the layout.
    /// </summary>
    public class ObjectManager
    {
        /// <summary>
        /// The object being placed, which is not yet in Objects. creatingPoint is the index of the
        /// control point the next click fixes.
        /// </summary>
        private BaseObject creating;
        private int creatingPoint;

        public ObjectManager(BarChartControl canvas)
        {
            Canvas = canvas;
            canvas.Paint += canvas_Paint;
            canvas.MouseDown += canvas_MouseDown;
            canvas.MouseMove += canvas_MouseMove;
        }

        public BarChartControl Canvas { get; }

        public List<BaseObject> Objects { get; } = new List<BaseObject>();

        /// <summary>The kind of object the next clicks on the chart draw; null when not drawing.</summary>
        public ObjectInit ObjectType { get; set; }

        /// <summary>Whether the drawings are shown.</summary>
        public bool ShowAll { get; set; } = true;

        public float DpiScale { get; private set; } = 1f;

        public event ObjectEventHandler AfterCreateFinished;

        public void AddObject(BaseObject obj)
        {
            obj.SetObjectManager(this);
            Objects.Add(obj);
            Canvas.Invalidate();
        }

        public void Clear()
        {
            Objects.Clear();
            creating = null;
            Canvas.Invalidate();
        }

        private void canvas_Paint(object sender, PaintEventArgs e)
        {
            // Computed before the ShowAll check, so it is current even while drawings are hidden.
            // For example, 144 dpi gives 1.5.
            DpiScale = e.Graphics.DpiX / 96f;
            // While an object is being placed, every drawing is painted even when ShowAll is
            // false.
            if (!ShowAll && creating == null)
            {
                return;
            }
            // The list is copied so the loop does not depend on Objects staying unchanged while
            // objects draw.
            foreach (BaseObject obj in Objects.Concat(creating == null ? new BaseObject[0] : new[] { creating }).ToList())
            {
                // Objects whose area is no longer in the chart are skipped.
                if (obj.Area == null || !Canvas.Chart.Areas.Contains(obj.Area))
                {
                    continue;
                }
                Region clip = e.Graphics.Clip;
                // Clipping to the area keeps a drawing inside its pane. The previous clip is
                // restored after each object.
                e.Graphics.SetClip(obj.Area.Rect);
                try
                {
                    obj.Draw(e.Graphics);
                }
                catch (Exception ex)
                {
                    // One failing object is logged and skipped so the others still draw.
                    Log.Debug(ex, "Chart object {Type} could not be drawn", obj.GetType().Name);
                }
                e.Graphics.Clip = clip;
            }
        }

        private void canvas_MouseDown(object sender, MouseEventArgs e)
        {
            // Only left clicks while Designing, on a chart with bars, place points.
            if (e.Button != MouseButtons.Left || !Canvas.Designing || Canvas.Chart.Count == 0)
            {
                return;
            }
            if (creating == null)
            {
                if (ObjectType == null)
                {
                    return;
                }
                FormulaHitInfo hit = Canvas.Chart.GetHitInfo(e.X, e.Y);
                creating = ObjectType.CreateObject();
                // The new object belongs to the area under the mouse, or to the main area when
                // there is none. Every control point starts at the click, and point 0 is fixed, so
                // the next click fixes point 1.
                creating.Area = hit.Area ?? Canvas.Chart.MainArea;
                creating.SetObjectManager(this);
                creating.InMove = true;
                ObjectPoint p = creating.FromPointF(e.Location);
                for (int i = 0; i < creating.ControlPoints.Length; i++)
                {
                    creating.ControlPoints[i] = p;
                }
                creatingPoint = 1;
            }
            else
            {
                creating.ControlPoints[creatingPoint] = creating.FromPointF(e.Location);
                creatingPoint++;
            }
            // A one-point object such as LabelObject finishes on its first click. A two-point
            // object finishes on its second click, when creatingPoint becomes 2.
            if (creatingPoint >= creating.ControlPointNum)
            {
                BaseObject done = creating;
                creating = null;
                done.InMove = false;
                Objects.Add(done);
                // Finishing clears ObjectType and leaves design mode, so each new drawing needs a
                // fresh choice of type.
                ObjectType = null;
                Canvas.Designing = false;
                AfterCreateFinished?.Invoke(this, done);
            }
            Canvas.Invalidate();
        }

        private void canvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (creating == null)
            {
                return;
            }
            ObjectPoint p = creating.FromPointF(e.Location);
            // Every point not yet fixed follows the cursor. For a three-point polygon after its
            // first click, points 1 and 2 move together.
            for (int i = creatingPoint; i < creating.ControlPoints.Length; i++)
            {
                creating.ControlPoints[i] = p;
            }
            Canvas.Invalidate();
        }

        /// <summary>The drawings as XML: each object's type, area, control points and settings.</summary>
        public XElement Serialize()
        {
            XElement root = new XElement("Objects");
            foreach (BaseObject obj in Objects)
            {
                XElement elem = new XElement("Object", new XAttribute("Type", obj.GetType().FullName));
                // Area is stored as an index into the chart's areas. The value is -1 when the
                // object has no area or its area is no longer in the chart.
                int area = obj.Area == null ? -1 : Canvas.Chart.Areas.IndexOf(obj.Area);
                elem.SetAttributeValue("Area", area);
                foreach (ObjectPoint p in obj.ControlPoints)
                {
                    // The "R" format with the invariant culture writes values that parse back to
                    // the same doubles.
                    elem.Add(new XElement("Point",
                        new XAttribute("X", p.X.ToString("R", CultureInfo.InvariantCulture)),
                        new XAttribute("Y", p.Y.ToString("R", CultureInfo.InvariantCulture))));
                }
                writeProperties(obj, elem);
                root.Add(elem);
            }
            return root;
        }

        /// <summary>Replaces the drawings with those of the XML Serialize wrote; nothing for empty text.</summary>
        public void Deserialize(string xml)
        {
            // Objects are cleared first, so empty text leaves no drawings.
            Objects.Clear();
            if (string.IsNullOrWhiteSpace(xml))
            {
                Canvas.Invalidate();
                return;
            }
            try
            {
                foreach (XElement elem in XElement.Parse(xml).Elements("Object"))
                {
                    // Types are looked up only in BaseObject's assembly and must derive from
                    // BaseObject. Any other type is logged and skipped.
                    Type type = typeof(BaseObject).Assembly.GetType((string)elem.Attribute("Type"));
                    if (type == null || !typeof(BaseObject).IsAssignableFrom(type))
                    {
                        Log.Warning("Chart drawings: unknown object type {Type}", (string)elem.Attribute("Type"));
                        continue;
                    }
                    // true allows a non-public parameterless constructor.
                    BaseObject obj = (BaseObject)Activator.CreateInstance(type, true);
                    int area = (int?)elem.Attribute("Area") ?? 0;
                    // A missing Area attribute means area 0. An index out of range, including -1,
                    // falls back to the main area.
                    obj.Area = area >= 0 && area < Canvas.Chart.Areas.Count ? Canvas.Chart.Areas[area] : Canvas.Chart.MainArea;
                    obj.ControlPoints = elem.Elements("Point")
                        .Select(p => new ObjectPoint(double.Parse((string)p.Attribute("X"), CultureInfo.InvariantCulture), double.Parse((string)p.Attribute("Y"), CultureInfo.InvariantCulture)))
                        .ToArray();
                    readProperties(obj, elem);
                    obj.SetObjectManager(this);
                    Objects.Add(obj);
                }
            }
            catch (Exception ex)
            {
                // A failure here stops reading, but objects already added stay.
                Log.Warning(ex, "Chart drawings could not be read");
            }
            Canvas.Invalidate();
        }

        // Settable, browsable properties: simple values (those a type converter writes as text) as
        // attributes, others (pens, brushes) as child elements with their own properties.
        private static IEnumerable<PropertyDescriptor> savedProperties(object obj)
        {
            // Area and ControlPoints are left out because they are written separately as an
            // attribute and Point elements.
            return TypeDescriptor.GetProperties(obj).Cast<PropertyDescriptor>()
                .Where(p => !p.IsReadOnly && p.IsBrowsable && p.Name != "Area" && p.Name != "ControlPoints");
        }

        private static bool isSimple(PropertyDescriptor p)
        {
            // Font is a reference type but is kept as an attribute because its converter writes it
            // as text.
            return p.Converter.CanConvertTo(typeof(string)) && p.Converter.CanConvertFrom(typeof(string)) && (p.PropertyType.IsValueType || p.PropertyType == typeof(string) || p.PropertyType == typeof(Font));
        }

        private static void writeProperties(object obj, XElement elem)
        {
            foreach (PropertyDescriptor p in savedProperties(obj))
            {
                object value = p.GetValue(obj);
                // Null values and values the descriptor reports as not needing saving are left
                // out.
                if (value == null || !p.ShouldSerializeValue(obj))
                {
                    continue;
                }
                if (isSimple(p))
                {
                    elem.SetAttributeValue(p.Name, p.Converter.ConvertToInvariantString(value));
                }
                else
                {
                    XElement child = new XElement(p.Name);
                    // A nested value is saved through its own properties, recursively.
                    writeProperties(value, child);
                    elem.Add(child);
                }
            }
        }

        private static void readProperties(object obj, XElement elem)
        {
            foreach (PropertyDescriptor p in savedProperties(obj))
            {
                try
                {
                    if (isSimple(p))
                    {
                        XAttribute a = elem.Attribute(p.Name);
                        if (a != null)
                        {
                            p.SetValue(obj, p.Converter.ConvertFromInvariantString(a.Value));
                        }
                    }
                    else if (elem.Element(p.Name) != null)
                    {
                        // A fresh instance of the property type is filled from the child element
                        // and then replaces the current value. Settings absent from the XML keep
                        // the values the constructor gave.
                        object value = Activator.CreateInstance(p.PropertyType);
                        readProperties(value, elem.Element(p.Name));
                        p.SetValue(obj, value);
                    }
                }
                catch (Exception ex)
                {
                    // One unreadable setting is skipped so the rest still load.
                    Log.Debug(ex, "Chart drawing setting {Name} could not be read", p.Name);
                }
            }
        }
    }
}
