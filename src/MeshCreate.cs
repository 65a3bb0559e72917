/*
 * Builds a flat ribbon mesh and a matching PolygonCollider2D from CameraPoints.collectedPoints.
 * Both are rebuilt from scratch every frame while newPoint is set and more than five points exist.
 * Each point gets an upper and a lower edge point, offset by fatness at right angles to its
 * segment. Each segment becomes four triangles between the edges and the centre line, and the
 * collider outline walks the upper edge forwards and the lower edge back. When
 * CameraPoints.endDraw is set, the object joins CameraPoints.playerDrawnObjects, starts any
 * SelfDestruct, and this component removes itself, leaving the last mesh in place.
 */
using UnityEngine;
using System.Collections.Generic;

public class MeshCreate : MonoBehaviour {
    //colliderille kulkee pisteitä päättelevä lista
    public static List<Vector3> vertexPoints = new List<Vector3>();
    /// <summary>
    /// Both static lists are filled and emptied inside one build, so between frames they hold
    /// nothing; vertexPoints has three entries per triangle.
    /// </summary>
    public static List<Vector2> colliderPoints = new List<Vector2>();
    //arrayt
    private Vector3[] points;
    private Vector2[] uvs;
    private int[] triangles;
    private Vector2[] colliderEdge;
    private Vector3 piste;
    private Vector2 uuvee;
    //Polygon collideri
    public PolygonCollider2D collideri;
    /// <summary>
    /// lista lasketulle renderers reittille
    /// </summary>

    private List<Vector3> pisteet = new List<Vector3>();
    /// <summary>
    /// kaksi listaa sitä ympäröiville pisteille kahden puolen, riippuen paksuudesta
    /// </summary>
    private List<Vector3> pluspisteet = new List<Vector3>();
    private List<Vector3> minuspisteet = new List<Vector3>();
    /// <summary>
    /// rajakohta, jossa luodaan uusi viiva
    /// </summary>
    public static bool newPoint = true;
    /// <summary>
    /// Half-width in world units: each edge point sits fatness from the centre line, so the default
    /// 0.07 gives a ribbon 0.14 wide.
    /// </summary>
    public float fatness = .07f;
	// Use this for initialization
	void Start () {
        // Placing the object at x 0, y 0 makes the mesh's local XY equal the world XY the points
        // were collected in.
        transform.position = new Vector3(0, 0, -.6f);
        renderer.sortingLayerName = "Foreground";
	}

    // Update is called once per frame
    void Update() {
        drawMesh();
    }
    public void drawMesh()
    {
        // Six points is the minimum for a build; with fewer, the mesh keeps whatever it last
        // showed.
        if (CameraPoints.collectedPoints.Count > 5 && newPoint)
        {
            newPoint = true;
            foreach (var piste in CameraPoints.collectedPoints)
            {
                pisteet.Add(piste);
                
            }
            Vector3 vektori = new Vector3();
            Vector3 pluspohja = new Vector3();
            Vector3 pkuva = new Vector3();
            Vector3 mkuva = new Vector3();
            for (int i = 0; i < pisteet.Count - 1; i++)
            {
                // Crossing the segment with forward gives a side direction in the XY plane: for
                // (0,0) then (1,0), vektori is (-1,0,0), the cross is (0,1,0), and the edge points
                // become (0,0.07) and (0,-0.07).
                vektori = pisteet[i] - pisteet[i + 1];
                pluspohja = Vector3.Cross(vektori, Vector3.forward);
                pluspohja.z = 0;
                // Two identical points give a zero vector that Normalize leaves at zero, so both
                // edge points fall on the centre point.
                pluspohja.Normalize();
                
                if (i == 0)
                {
                    pkuva = fatness * pluspohja + pisteet[i];

                    mkuva = -fatness * pluspohja + pisteet[i];
                } else if (i == pisteet.Count - 1)
                {
                    pkuva = fatness * pluspohja + pisteet[i];

                    mkuva = -fatness * pluspohja + pisteet[i];
                }
                else
                {
                    pkuva = fatness * pluspohja + pisteet[i];
                    mkuva = -fatness * pluspohja + pisteet[i];
                }

                pluspisteet.Add( pkuva);

                minuspisteet.Add( mkuva);
            }
            // The last point has no next segment, so it reuses the final segment's direction; this
            // brings both edge lists to the length of pisteet.
            vektori = pisteet[pisteet.Count - 2] - pisteet[pisteet.Count - 1];
            pluspohja = Vector3.Cross(vektori, Vector3.forward);
            pluspohja.z = 0;
            pluspohja.Normalize();
            pkuva = fatness * pluspohja + pisteet[pisteet.Count - 1];
            mkuva = -fatness * pluspohja + pisteet[pisteet.Count - 1];
            pluspisteet.Add(pkuva);

            minuspisteet.Add(mkuva);



            // Each segment adds 12 vertices, four triangles: two between the upper edge and the
            // centre line, two between the centre line and the lower edge; six points give 5
            // segments, 60 vertices and 20 triangles.
            for (int i = 0; i < pisteet.Count - 1; i++)
            {
                vertexPoints.Add(pluspisteet[i]);
                vertexPoints.Add(pluspisteet[i + 1]);

                vertexPoints.Add(pisteet[i]);
                vertexPoints.Add(pluspisteet[i + 1]);
                vertexPoints.Add(pisteet[i + 1]);
                vertexPoints.Add(pisteet[i]);

                vertexPoints.Add(pisteet[i]);
                vertexPoints.Add(pisteet[i + 1]);

                vertexPoints.Add(minuspisteet[i]);
                vertexPoints.Add(pisteet[i+ 1]);
                vertexPoints.Add(minuspisteet[i + 1]);
                vertexPoints.Add(minuspisteet[i]);
            }

            //Collider
            colliderPoints.Add(pisteet[0]);
            // The outline runs start point, upper edge forwards, end point, lower edge backwards,
            // then the start again to close the loop; n points give 2n+3 entries.
            for (int i = 0; i < pluspisteet.Count; i++)
            {
                colliderPoints.Add(pluspisteet[i]);
            }
            colliderPoints.Add(pisteet[pisteet.Count - 1]);
            for (int i = minuspisteet.Count - 1; i >= 0; i--)
            {
                colliderPoints.Add(minuspisteet[i]);
            }
            colliderPoints.Add(pisteet[0]);


            points = new Vector3[vertexPoints.Count];
            uvs = new Vector2[vertexPoints.Count];
            triangles = new int[points.Length];
            colliderEdge = new Vector2[colliderPoints.Count];
            for (int i = 0; i < points.Length; i++)
            {
                
                piste = vertexPoints[i];
                points[i] = new Vector3(piste.x, piste.y, 0f);
                
            }
            for (int i = 0; i < uvs.Length; i++)
            {
                // Texture coordinates equal world x and y, so the texture is laid out in world
                // units rather than stretched along the stroke.
                uvs[i] = new Vector2(vertexPoints[i].x, vertexPoints[i].y);
            }
            for (int i = 0; i < triangles.Length; i++)
            {
                triangles[i] = i;
            }
            for (int i = 0; i < colliderEdge.Length; i++)
            {
                colliderEdge[i] = new Vector2(colliderPoints[i].x, colliderPoints[i].y);
            }
            pisteet.Clear();
            pluspisteet.Clear();
            minuspisteet.Clear();
            colliderPoints.Clear();
            vertexPoints.Clear();


            // The filter's mesh is cleared and refilled every frame while drawing.
            Mesh mesh = GetComponent<MeshFilter>().mesh;
            mesh.Clear();
            mesh.vertices = points;
            mesh.uv = uvs;
            mesh.triangles = triangles;
            mesh.RecalculateNormals();
            GetComponent<MeshRenderer>().enabled = true;
            collideri.points = colliderEdge;
            collideri.SetPath(0, colliderEdge);
            collideri.enabled = true;

            //TANGENTS
            int[] meshTriangles = mesh.triangles;
            Vector3[] vertices = mesh.vertices;
            Vector2[] uv = mesh.uv;
            Vector3[] normals = mesh.normals;
            long triangleCount = meshTriangles.Length;
            long vertexCount = vertices.Length;

            Vector3[] tan1 = new Vector3[vertexCount];
            Vector3[] tan2 = new Vector3[vertexCount];

            Vector4[] tangents = new Vector4[vertexCount];

            for (long a = 0; a < triangleCount; a += 3)
            {
                long i1 = meshTriangles[a + 0];
                long i2 = meshTriangles[a + 1];
                long i3 = meshTriangles[a + 2];

                Vector3 v1 = vertices[i1];
                Vector3 v2 = vertices[i2];
                Vector3 v3 = vertices[i3];

                Vector2 w1 = uv[i1];
                Vector2 w2 = uv[i2];
                Vector2 w3 = uv[i3];

                float x1 = v2.x - v1.x;
                float x2 = v3.x - v1.x;
                float y1 = v2.y - v1.y;
                float y2 = v3.y - v1.y;
                float z1 = v2.z - v1.z;
                float z2 = v3.z - v1.z;

                float s1 = w2.x - w1.x;
                float s2 = w3.x - w1.x;
                float t1 = w2.y - w1.y;
                float t2 = w3.y - w1.y;

                // sdir and tdir solve the triangle's edges against its UV differences; since UV
                // equals position here, any non-degenerate triangle gives sdir (1,0,0) and tdir
                // (0,1,0).
                float r = 1.0f / (s1 * t2 - s2 * t1);
                Vector3 sdir = new Vector3((t2 * x1 - t1 * x2) * r, (t2 * y1 - t1 * y2) * r, (t2 * z1 - t1 * z2) * r);
                Vector3 tdir = new Vector3((s1 * x2 - s2 * x1) * r, (s1 * y2 - s2 * y1) * r, (s1 * z2 - s2 * z1) * r);

                tan1[i1] += sdir;
                tan1[i2] += sdir;
                tan1[i3] += sdir;

                tan2[i1] += tdir;
                tan2[i2] += tdir;
                tan2[i3] += tdir;
            }

           
            
            for (long a = 0; a < vertexCount; a++)
            {
                Vector3 n = normals[a];
                Vector3 t = tan1[a];

                Vector3.OrthoNormalize(ref n, ref t);
                tangents[a].x = t.x;
                tangents[a].y = t.y;
                tangents[a].z = t.z;

                // w holds the bitangent sign: -1 when normal cross tangent points against the
                // summed tdir, otherwise 1.
                tangents[a].w = (Vector3.Dot(Vector3.Cross(n, t), tan2[a]) < 0.0f) ? -1.0f : 1.0f;
            }
            
            mesh.tangents = tangents;
            //TANGENTS
        }

        // Checked every frame apart from the build, so a stroke ends here even below six points,
        // and the shared point buffers are emptied for the next one.
        if (CameraPoints.endDraw)
        {
            
            objectCreator.timeIsNigh = true;
            CameraPoints.endDraw = false;
            vertexPoints.Clear();
            CameraPoints.collectedPoints.Clear();
            CameraPoints.playerDrawnObjects.Add(this.gameObject);
            // With SelfDestruct present, the object starts fading after 2 seconds and is destroyed
            // after 3.
            if (transform.GetComponent<SelfDestruct>() != null)
            {
                transform.GetComponent<SelfDestruct>().startInvoke();
                transform.GetComponent<SelfDestruct>().startCountDown(3);
            }
            
            // Only this component is destroyed; the object keeps its last mesh and collider.
            Destroy(this);

        }

    }

}
