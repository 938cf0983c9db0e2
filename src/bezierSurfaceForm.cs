/*
 * Renders a bicubic Bezier surface patch in an OpenGL control, either as a wireframe with its
 * control net or as a lit, smooth-shaded solid. The constructor sets up the GL context, projection
 * and light, then samples the 4x4 control grid into curvePts and derives per-vertex normals from
 * those samples; both arrays are filled once and only read afterwards. Buttons set drawFlag and
 * rotateFlag, and the paint handler reads them to draw the chosen mode under a Y-axis rotation of
 * theta degrees. Each paint invalidates the control again, so the scene redraws continuously and
 * the rotation advances one degree per frame while it is enabled.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BezierSurface.Properties;
using BezierSurface;
using Tao.OpenGl;
using Tao.Platform.Windows;
using System.Runtime.InteropServices;


namespace BezierSurface
{
    public partial class bezierSurfaceForm : Form
    {
        //used to get icon
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        extern static bool DestroyIcon(IntPtr handle);
        /// <summary>
        /// Keeps the icon that getIconFromBitmap builds from the bitmap's icon handle.
        /// </summary>
        Icon newIcon;

        //Control Points
        double[,,] ctrlPts = new double[,,] { 
        //row one
        {   { -3.0, -1.5, 3.0 },    {-1.0, 2.5, 3.0}, {1.0, 2.5, 3.0}, {3.0, -1.5, 3.0}    },
        // row two
        {   { -2.0, -1.5, 1.0 },    {-1.0, 1.5, 1.0}, {1.0, 1.5, 1.0}, {2.0, -1.5, 1.0}    },
        // row three
        {   { -2.0, -1.5, -1.0 },   {-1.0, 1.5, -1.0}, {1.0, 1.5, -1.0}, {2.0, -1.5, -1.0}    },
        // row four
        {   { -3.0, -1.5, -3.0 },   { -1.0, 2.5, -3.0}, {1.0, 2.5, -3.0}, {3.0, -1.5, -3.0}    }
        };

        //to make number of points
        static int NUM1 = 20, NUM2 = 20;
        /// <summary>
        /// Surface samples indexed [s step, t step, xyz]; the first index follows the control rows
        /// and the second the control columns, each running 0..NUM inclusive.
        /// </summary>
        double[,,] curvePts;
        /// <summary>
        /// Unit normals in the same layout as curvePts; generateNormals fills them from
        /// neighbouring samples, so it must run after generateCurvePts.
        /// </summary>
        double[,,] normals;

        //used to get size of window
        Rectangle rec;

        //to get size of viewport
        int viewportW = 800;
        /// <summary>
        /// Until the first resize these hold the size passed to SetBounds in the constructor;
        /// glControl_Resize replaces them with the client size.
        /// </summary>
        int viewportH = 600;

        //window parameters
        double winX = 4.0, winY = 4.0;
        /// <summary>
        /// Rotation angle in degrees about the Y axis; it is incremented on each paint while
        /// rotateFlag is 1 and reset to 0 by the mode buttons.
        /// </summary>
        static int theta = 0;

        //flag to decide drawing mesh or bezier
        int drawFlag = 0;
        /// <summary>
        /// drawFlag 0 draws nothing, 1 the wireframe and hull, 2 the lit surface; rotateFlag 1
        /// turns on per-frame rotation.
        /// </summary>
        int rotateFlag = 0;
        
        //used for lighting
        float[] lightPos = new float[4] { -1.5f, 1.5f, 1.5f, 0.0f };
        /// <summary>
        /// lightPos has w = 0, which OpenGL treats as a directional light coming from that
        /// direction rather than a point light at that position.
        /// </summary>
        float[] amb = new float[4] { 0.3f, 0.3f, 0.3f, 1.0f };
        float[] modelAmbient = new float[4] { 0.3f, 0.3f, 0.3f, 1.0f };
        float[] diffuse = new float[4] { 0.9f, 0f, 0f, 1f };
        float[] specular = new float[4] { 0.6f, 0.6f, 0.6f, 1.0f };

        //contructor
        /// <summary>
        /// Constructor - initializes all controls and generates points and normals
        /// </summary>
        public bezierSurfaceForm()
        {
            // Designer setup must come first so glControl exists; its GL context must be created
            // before any Gl call in initializeOpenGl, and the arrays must be allocated before the
            // generators write into them.
            InitializeComponent();
            //set the size of window
            this.SetBounds(0, 0, viewportW, viewportH);

            //create OpenGl contexts
            glControl.InitializeContexts();

            initializeOpenGl();

            //create a new array of data
            curvePts = new double[NUM1 + 1, NUM2 + 1, 3];
            normals = new double[NUM1 + 1, NUM2 + 1, 3];

            //call method to generate curve points
            generateCurvePts();
            // Normals are derived from differences between the sampled points, so these two calls
            // cannot be swapped.
            generateNormals();

            //set the window icon
            getIconFromBitmap();
        }//end constructor

        public void getIconFromBitmap()
        {
            // The path is resolved against the current working directory, two levels up, so it
            // depends on where the program is launched from.
            Bitmap bm = new Bitmap(@"../../Images/rose12.jpg");
            // GetHicon creates an unmanaged icon handle, which Icon.FromHandle wraps and newIcon
            // keeps for the form's icon.
            IntPtr Hicon = bm.GetHicon();
            newIcon = Icon.FromHandle(Hicon);
            this.Icon = newIcon;
        }
        void glControl_Paint(Object sender, PaintEventArgs e)
        {
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);
            
            //handle the rotation
            if (rotateFlag == 1)
            {
                // Because the handler ends by invalidating the control, this runs once per frame,
                // so the spin speed is one degree per repaint rather than per unit of time.
                theta++;
            }

            //rotate the entire object
            Gl.glPushMatrix();
            // Push and pop leave the gluLookAt view matrix unchanged between frames; the
            // accumulated angle lives in theta, not in the matrix stack.
            Gl.glRotated(theta, 0.0, 1.0, 0.0);

            //draw the mesh and the hull and lines
            if (drawFlag == 1) drawBezierSurfaceMesh();

            //draw bezier surface
            if (drawFlag == 2) drawBezierSurface();
            
            Gl.glPopMatrix();

            // Requesting another paint straight away keeps the scene redrawing continuously, which
            // the rotation depends on.
            glControl.Invalidate();
        }

        void glControl_Resize(object sender, EventArgs e)
        {
            // glControl is docked to fill the form, so the form's client rectangle gives its size.
            rec = this.ClientRectangle;
            viewportW = rec.Width;
            viewportH = rec.Height;

            //setup viewport, pojection and view 
            Gl.glViewport(0, 0, viewportW, viewportH);
            Gl.glMatrixMode(Gl.GL_PROJECTION);
            // The longer side is widened by the aspect ratio so shapes keep their proportions; for
            // 800x600 the x range becomes -5.33..5.33 while y stays -4..4, and for 600x800 x stays
            // -4..4 while y grows to -5.33..5.33.
            Gl.glLoadIdentity();

            //if width of drawing control is greater than height
            if (viewportW > viewportH)
                Gl.glOrtho(-winX * viewportW / viewportH, winX * viewportW / viewportH,
                    -winY, winY, -10.0, 10.0);
            //if height is more than width
            else
                Gl.glOrtho(-winX, winX, -winY * viewportH / viewportW,
                    winY * viewportH / viewportW, -10.0, 10.0);

            //switch back to modelview matrix
            Gl.glMatrixMode(Gl.GL_MODELVIEW);
            Gl.glLoadIdentity();
            // Same camera as initializeOpenGl, with the eye at (1,1,2) looking at the origin and Y
            // up; it must be reloaded because the modelview was reset just above.
            Glu.gluLookAt(1.0, 1.0, 2.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0);

            this.glControl.Invalidate();
        }
        // initializes the attributes for OpenGL
        public void initializeOpenGl()
        {
            // Reset the viewport, projection and the view matrices.
            Gl.glViewport(0, 0, viewportW, viewportH);
            Gl.glMatrixMode(Gl.GL_PROJECTION);
            Gl.glLoadIdentity();
            // Fixed 4:3 aspect matching the 800x600 default, used until a resize recomputes the
            // projection.
            Gl.glOrtho(-winX * 4.0 / 3.0, winX * 4.0 / 3.0, -winY, winY, -10.0, 10.0);

            Gl.glMatrixMode(Gl.GL_MODELVIEW);
            Gl.glLoadIdentity();
            Glu.gluLookAt(1.0, 1.0, 2.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0);

            //black background
            Gl.glClearColor(0.0f, 0.0f, 0.0f, 1.0f);
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);

            //enable depth
            Gl.glEnable(Gl.GL_DEPTH_TEST);
            // Smooth shading interpolates lighting between the per-vertex normals sent by
            // drawBezierSurface.
            Gl.glShadeModel(Gl.GL_SMOOTH);

            // The light is set after gluLookAt, so its direction is transformed by that view and
            // stays fixed relative to the camera, not to the rotated surface.
            initLights();
        }
        
        public void initLights()
        {
            //set up the lighting
            Gl.glLightfv(Gl.GL_LIGHT0, Gl.GL_POSITION, lightPos);
            Gl.glLightfv(Gl.GL_LIGHT0, Gl.GL_AMBIENT, amb);
            Gl.glLightfv(Gl.GL_LIGHT0, Gl.GL_DIFFUSE, diffuse);
            Gl.glLightfv(Gl.GL_LIGHT0, Gl.GL_SPECULAR, specular);

            Gl.glEnable(Gl.GL_LIGHTING);
            Gl.glEnable(Gl.GL_LIGHT0);
        }
        /// <summary>
        /// Draws the sampled surface as a grid of polylines, first along t for each s sample and
        /// then along s for each t sample, then overlays the control net.
        /// </summary>
        public void drawBezierSurfaceMesh()
        {
            //disable lighting for the mesh
            Gl.glDisable(Gl.GL_LIGHTING);

            //draw the lines
            Gl.glColor3d(0.245,8.765,0.1543);
            //draw the lines one by one
            //columns
            

            for (int j = 0; j <= NUM1; j++)
            {
                Gl.glBegin(Gl.GL_LINE_STRIP);
                for (int i = 0; i <= NUM2; i++)
                {
                    Gl.glVertex3d(curvePts[j, i, 0], curvePts[j, i, 1], curvePts[j, i, 2]);
                }
                Gl.glEnd();
            }

            // rows
            for (int j = 0; j <= NUM1; j++)
            {
                // Here the indices are swapped, so the first index runs up to NUM2 and the second
                // up to NUM1; this stays in range only while NUM1 equals NUM2.
                Gl.glBegin(Gl.GL_LINE_STRIP);
                for (int i = 0; i <= NUM2; i++)
                {
                    Gl.glVertex3d(curvePts[i, j, 0], curvePts[i, j, 1], curvePts[i, j, 2]);
                }
                Gl.glEnd();
            }

            //draw the other points of the control figure
            drawBezier3DHull();
        }

        /// <summary>
        /// Emits one quad per grid cell (NUM1 x NUM2, which is 400 with the defaults), visiting
        /// corners (j,i), (j,i+1), (j+1,i+1), (j+1,i), each with its own normal so smooth shading
        /// blends across cells.
        /// </summary>
        public void drawBezierSurface()
        {
            //enable lighting
            Gl.glEnable(Gl.GL_LIGHTING);

            for (int j = 0; j < NUM1; j++)
            {
                for (int i = 0; i < NUM2; i++)
                {
                    Gl.glBegin(Gl.GL_QUADS);
                    //normal 1
                    Gl.glNormal3d(normals[j, i, 0], normals[j, i, 1], normals[j, i, 2]);
                    Gl.glVertex3d(curvePts[j, i, 0], curvePts[j, i, 1], curvePts[j, i, 2]);
                    //normal 2
                    Gl.glNormal3d(normals[j, i + 1, 0], normals[j, i + 1, 1], normals[j, i + 1, 2]);
                    Gl.glVertex3d(curvePts[j, i + 1, 0], curvePts[j, i + 1, 1], curvePts[j, i + 1, 2]);
                    //normal 3
                    Gl.glNormal3d(normals[j + 1, i + 1, 0], normals[j + 1, i + 1, 1], normals[j + 1, i + 1, 2]);
                    Gl.glVertex3d(curvePts[j + 1, i + 1, 0], curvePts[j + 1, i + 1, 1], curvePts[j + 1, i + 1, 2]);
                    //normal 4
                    Gl.glNormal3d(normals[j + 1, i, 0], normals[j + 1, i, 1], normals[j + 1, i, 2]);
                    Gl.glVertex3d(curvePts[j + 1, i, 0], curvePts[j + 1, i, 1], curvePts[j + 1, i, 2]);
                    Gl.glEnd();
                }
            }
        }

        /// <summary>
        /// Method to draw the hull, lines of the bezier curve control points
        /// </summary>
        public void drawBezier3DHull()
        {
            // Lighting is off so the hull takes the flat glColor3d colour instead of material
            // lighting.
            Gl.glDisable(Gl.GL_LIGHTING);

            Gl.glColor3d(0.9, 0.956, 0.92);
            //row one
            Gl.glBegin(Gl.GL_LINE_STRIP);
            Gl.glVertex3d(ctrlPts[0, 0, 0], ctrlPts[0, 0, 1],ctrlPts[0,0,2]);
            Gl.glVertex3d(ctrlPts[0, 1, 0], ctrlPts[0, 1, 1], ctrlPts[0, 1, 2]);
            Gl.glVertex3d(ctrlPts[0, 2, 0], ctrlPts[0, 2, 1], ctrlPts[0, 2, 2]);
            Gl.glVertex3d(ctrlPts[0, 3, 0], ctrlPts[0, 3, 1], ctrlPts[0, 3, 2]);
            Gl.glEnd();

            //row two
            Gl.glBegin(Gl.GL_LINE_STRIP);
            Gl.glVertex3d(ctrlPts[1, 0, 0], ctrlPts[1, 0, 1],ctrlPts[1,0,2]);
            Gl.glVertex3d(ctrlPts[1, 1, 0], ctrlPts[1, 1, 1], ctrlPts[1, 1, 2]);
            Gl.glVertex3d(ctrlPts[1, 2, 0], ctrlPts[1, 2, 1], ctrlPts[1, 2, 2]);
            Gl.glVertex3d(ctrlPts[1, 3, 0], ctrlPts[1, 3, 1], ctrlPts[1, 3, 2]);
            Gl.glEnd();

            //row three
            Gl.glBegin(Gl.GL_LINE_STRIP);
            Gl.glVertex3d(ctrlPts[2, 0, 0], ctrlPts[2, 0, 1],ctrlPts[2,0,2]);
            Gl.glVertex3d(ctrlPts[2, 1, 0], ctrlPts[2, 1, 1], ctrlPts[2, 1, 2]);
            Gl.glVertex3d(ctrlPts[2, 2, 0], ctrlPts[2, 2, 1], ctrlPts[2, 2, 2]);
            Gl.glVertex3d(ctrlPts[2, 3, 0], ctrlPts[2, 3, 1], ctrlPts[2, 3, 2]);
            Gl.glEnd();


            //row four
            Gl.glBegin(Gl.GL_LINE_STRIP);
            Gl.glVertex3d(ctrlPts[3, 0, 0], ctrlPts[3, 0, 1],ctrlPts[3,0,2]);
            Gl.glVertex3d(ctrlPts[3, 1, 0], ctrlPts[3, 1, 1], ctrlPts[3, 1, 2]);
            Gl.glVertex3d(ctrlPts[3, 2, 0], ctrlPts[3, 2, 1], ctrlPts[3, 2, 2]);
            Gl.glVertex3d(ctrlPts[3, 3, 0], ctrlPts[3, 3, 1],ctrlPts[3,3,2]);
            Gl.glEnd();



            //colm 1
            Gl.glBegin(Gl.GL_LINE_STRIP);
            // Column strips join the same column across the four rows, completing the 4x4 control
            // net.
            Gl.glVertex3d(ctrlPts[0, 0, 0], ctrlPts[0, 0, 1], ctrlPts[0, 0, 2]);
            Gl.glVertex3d(ctrlPts[1, 0, 0], ctrlPts[1, 0, 1], ctrlPts[1, 0, 2]);
            Gl.glVertex3d(ctrlPts[2, 0, 0], ctrlPts[2, 0, 1], ctrlPts[2, 0, 2]);
            Gl.glVertex3d(ctrlPts[3, 0, 0], ctrlPts[3, 0, 1], ctrlPts[3, 0, 2]);
            Gl.glEnd();

            //colm 2
            Gl.glBegin(Gl.GL_LINE_STRIP);
            Gl.glVertex3d(ctrlPts[0, 1, 0], ctrlPts[0, 1, 1], ctrlPts[0, 1, 2]);
            Gl.glVertex3d(ctrlPts[1, 1, 0], ctrlPts[1, 1, 1], ctrlPts[1, 1, 2]);
            Gl.glVertex3d(ctrlPts[2, 1, 0], ctrlPts[2, 1, 1], ctrlPts[2, 1, 2]);
            Gl.glVertex3d(ctrlPts[3, 1, 0], ctrlPts[3, 1, 1], ctrlPts[3, 1, 2]);
            Gl.glEnd();


            //col 3
            Gl.glBegin(Gl.GL_LINE_STRIP);
            Gl.glVertex3d(ctrlPts[0, 2, 0], ctrlPts[0, 2, 1], ctrlPts[0, 2, 2]);
            Gl.glVertex3d(ctrlPts[1, 2, 0], ctrlPts[1, 2, 1], ctrlPts[1, 2, 2]);
            Gl.glVertex3d(ctrlPts[2, 2, 0], ctrlPts[2, 2, 1], ctrlPts[2, 2, 2]);
            Gl.glVertex3d(ctrlPts[3, 2, 0], ctrlPts[3, 2, 1], ctrlPts[3, 2, 2]);
            Gl.glEnd();

            //col 4
            Gl.glBegin(Gl.GL_LINE_STRIP);
            Gl.glVertex3d(ctrlPts[0, 3, 0], ctrlPts[0, 3, 1], ctrlPts[0, 3, 2]);
            Gl.glVertex3d(ctrlPts[1, 3, 0], ctrlPts[1, 3, 1], ctrlPts[1, 3, 2]);
            Gl.glVertex3d(ctrlPts[2, 3, 0], ctrlPts[2, 3, 1], ctrlPts[2, 3, 2]);
            Gl.glVertex3d(ctrlPts[3, 3, 0], ctrlPts[3, 3, 1], ctrlPts[3, 3, 2]);
            Gl.glEnd();

            Gl.glDisable(Gl.GL_LIGHTING);
        }

        /// <summary>
        /// Evaluates the bicubic Bezier patch at (NUM1+1) x (NUM2+1) parameter pairs. For each (s,
        /// t), each of the four control rows is first reduced to a point on its cubic curve at t,
        /// giving p[0..3], and those four points are then blended as a cubic curve in s.
        /// </summary>
        public void generateCurvePts()
        {
            double s1, t1, t12, s12, t13, s13;
            double tSq, sSq, tCu, sCu;
            double[,] p = new double[4, 3];


            // With NUM1 = NUM2 = 20 both steps are 0.05, giving 21 samples per direction to match
            // the array sizes.
            double sStep=1.0/NUM1;
            double sEnd=1.0;
            double tStep=1.0/NUM2;
            double tEnd = 1.0;
                


            //to calculate all the curve points to be subsequently plotted
                int i = 0;
                int k = 0;
                // The half-step slack lets the last sample near s = 1 pass despite rounding in the
                // repeated additions, while still stopping before a 22nd sample.
                for (double s = 0; s <= sEnd + sStep / 2; s += sStep)
                {
                    // Reset so each s sample fills curvePts[i, 0..NUM2] from the start.
                    k = 0;
                    
                    for (double t = 0; t <= tEnd + tStep / 2; t += tStep)
                    {
                        t1 = 1.0 - t;
                        s1 = 1.0 - s;
                        t12 = t1 * t1;
                        s12 = s1 * s1;
                        t13 = t12 * t1;
                        s13 = s12 * s1;
                        tSq = t * t;
                        sSq = s * s;
                        tCu = tSq * t;
                        sCu = sSq * s;

                        // The cubic Bernstein weights in t are (1-t)^3, 3(1-t)^2 t, 3(1-t)t^2 and
                        // t^3; at t = 0.5 they are 0.125, 0.375, 0.375, 0.125, so row one gives x
                        // = 0 and y = 2*0.125*(-1.5) + 2*0.375*2.5 = 1.5.
                        for (int j1 = 0; j1 < 4; j1++)
                        {
                            p[j1, 0] = (t13) * ctrlPts[j1, 0, 0] + (3.0 * t12 * t) * ctrlPts[j1, 1, 0] + (3.0 * t1 * tSq) * ctrlPts[j1, 2, 0]
                            + (tCu) * ctrlPts[j1, 3, 0];

                            p[j1, 1] = (t13) * ctrlPts[j1, 0, 1] + (3.0 * t12 * t) * ctrlPts[j1, 1, 1] + (3.0 * t1 * tSq) * ctrlPts[j1, 2, 1]
                                + (tCu) * ctrlPts[j1, 3, 1];
                            p[j1, 2] = (t13)* ctrlPts[j1, 0, 2] + (3.0 * t12 * t) * ctrlPts[j1, 1, 2] + (3.0 * t1 * tSq) * ctrlPts[j1, 2, 2]
                                + (tCu)* ctrlPts[j1, 3, 2];
                        }
                
                        // The same weights in s blend the four row points; at s = 0 only p[0]
                        // counts and at s = 1 only p[3], so the patch edges follow the curves of
                        // the first and last control rows.
                        curvePts[i, k, 0] = s13 * p[0, 0] + (3.0 * s12 * s) * p[1, 0] + (3.0 * s1 * sSq) * p[2, 0] 
                        + (sCu) * (p[3, 0]);
                        curvePts[i, k, 1] = s13 * p[0, 1] + (3.0 * s12 * s) * p[1, 1] + (3.0 * s1 * sSq) * p[2, 1]
                        + (sCu) * (p[3, 1]);
                        curvePts[i, k, 2] = s13 * p[0, 2] + (3.0 * s12 * s) * p[1, 2] + (3.0 * s1 * sSq) * p[2, 2]
                        + ((sCu) * p[3, 2]);

                        k++;

                    }//t for
                    i++;

                }//s for
        }

        /// <summary>
        /// Computes one unit normal per sample from forward differences; the last row and last
        /// column have no forward neighbour, so they copy the normal of the row or column before
        /// them.
        /// </summary>
        public void generateNormals()
        {
            double[] a1 = new double[3];
            double[] a2 = new double[3];
            double temp;

            int k1 = 0;
            int k2 = 0;

            for (k1 = 0; k1 < NUM1; k1++)
            {
                for (k2 = 0; k2 < NUM2; k2++)
                {
                    //get coordinate differences from two successive points
                    a1[0] = curvePts[k1+1, k2, 0] - curvePts[k1, k2, 0];
                    a1[1] = curvePts[k1 + 1, k2, 1] - curvePts[k1, k2, 1];
                    a1[2] = curvePts[k1 + 1, k2, 2] - curvePts[k1, k2, 2];

                    // a1 steps along s (the first index) and a2 along t (the second index); the
                    // normal below is a2 cross a1, and reversing that order would flip the normals
                    // to the other side of the surface.
                    a2[0] = curvePts[k1 , k2+1, 0] - curvePts[k1, k2, 0];
                    a2[1] = curvePts[k1 , k2+1, 1] - curvePts[k1, k2, 1];
                    a2[2] = curvePts[k1 , k2+1, 2] - curvePts[k1, k2, 2];

                    //compute the cross products
                    normals[k1, k2, 0] = (a2[1] * a1[2] - a1[1] * a2[2]);
                    normals[k1, k2, 1] = (a2[2] * a1[0] - a2[0] * a1[2]);
                    normals[k1, k2, 2] = (a2[0] * a1[1] - a1[0] * a2[1]);

                    //normalize the computed value
                    temp = Math.Sqrt((normals[k1, k2, 0]) * (normals[k1, k2, 0]) + (normals[k1, k2, 1]) * (normals[k1, k2, 1]) +
                        (normals[k1, k2, 2]) * (normals[k1, k2, 2]));

                    // Dividing by the length makes each normal unit length, which fixed-function
                    // lighting needs because GL_NORMALIZE is never enabled here.
                    normals[k1, k2, 0] /= temp;
                    normals[k1, k2, 1] /= temp;
                    normals[k1, k2, 2] /= temp;
                }
            }

            // After the loop k1 equals NUM1, so this copies row NUM1-1 into the last row for
            // columns 0..NUM2-1.
            k2 = 0;
            while(k2<NUM2)
            {
                normals[k1,k2,0]=normals[k1-1,k2,0];
                normals[k1,k2,1]=normals[k1-1,k2,1];
                normals[k1,k2,2]=normals[k1-1,k2,2];
                k2++;
            }

            //the last column takes the normals of the one before it
            for (k1 = 0; k1 <= NUM1; k1++)
            {
                // Running k1 up to NUM1 also fills the corner [NUM1, NUM2] from the last row
                // filled just above.
                normals[k1, NUM2, 0] = normals[k1, NUM2 - 1, 0];
                normals[k1, NUM2, 1] = normals[k1, NUM2 - 1, 1];
                normals[k1, NUM2, 2] = normals[k1, NUM2 - 1, 2];
            }

        }

        //button click actions
        private void meshButton_Click(object sender, EventArgs e)
        {
            // Resetting theta starts each mode from the unrotated view.
            drawFlag = 1;
            theta = 0;
            glControl.Invalidate();
        }

        private void surfaceButton_Click(object sender, EventArgs e)
        {
            drawFlag = 2;
            theta = 0;
            glControl.Invalidate();
        }

        /// <summary>
        /// The button's caption doubles as the toggle state: "Rotate" means rotation is currently
        /// off.
        /// </summary>
        private void rotateButton_Click(object sender, EventArgs e)
        {
            //handle the rotation
            if (rotateButton.Text == "Rotate")
            {
                rotateFlag = 1;
                rotateButton.Text = "No Rotation";
            }
            else
            {
                rotateFlag = 0;
                rotateButton.Text = "Rotate";
            }
            glControl.Invalidate();

        }

        /// <summary>
        /// This only fires while glControl has keyboard focus.
        /// </summary>
        private void glControl_KeyDown(object sender, KeyEventArgs e)
        {
            //if esc is pressed, close the application
            if (e.KeyCode == Keys.Escape)
                Application.Exit();
        }

        

             
    }
}
