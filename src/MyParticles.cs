/*
 * Spawns a short burst of square particle images at StartPosition on the game canvas. Each flies
 * in its own random direction while spinning and fading, and after 3 seconds all of them and this
 * object are destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyParticles : MonoBehaviour
{
    private GameObject[] _particles;
    private Image[] _images;
    private Vector3[] _positions;
    public Vector3 StartPosition;
    public GameObject PrefabParticle;
    public float MinSpeed = 40, MaxSpeed = 50;
    public float ParticleWidth = 10;
    public int MinParticles = 3, MaxParticles = 8;
    private float color = 0;
    void Start()
    {
        // The integer Random.Range excludes its maximum, so the defaults give 3 to 7 particles.
        _particles = new GameObject[Random.Range(MinParticles, MaxParticles)];
        _positions = new Vector3[_particles.Length];
        _images = new Image[_particles.Length];

        // The side length is the canvas width divided by ParticleWidth; for example 1080/10 = 108.
        float size = GameCanvas.ScreenWidth / ParticleWidth;
        for (int i = 0; i < _particles.Length; i++)
        {
            _particles[i] = GameUtils.CreateObject(PrefabParticle, GameProcess.Instance.Canvas, 0);
            var rect = _particles[i].GetComponent<RectTransform>();
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size);
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size);
            _particles[i].transform.position = StartPosition;
            _positions[i] = new Vector3(Random.Range(-2f, 2f), Random.Range(-2f, 2f), 0);
            _images[i] = _particles[i].GetComponent<Image>();
        }
        Invoke("Delete", 3);
    }

    void Update()
    {
        // Alpha falls from 180 by 50 per second, so it is about 30 when Delete runs at 3 s.
        color += Time.deltaTime * 50;
        for (int i = 0; i < _particles.Length; i++)
        {
            _images[i].color = new Color32(255, 255, 255, (byte)(180 - color)); 
            // Speed and spin are re-drawn every frame, so each particle jitters along its fixed
            // direction.
            _particles[i].transform.position += _positions[i] * Time.deltaTime * Random.Range(MinSpeed, MaxSpeed);
            _particles[i].transform.Rotate(new Vector3(0, 0, 70) * Time.deltaTime * Random.Range(-1.0f, 1.0f));
        }
    }
    void Delete()
    {
        int count = _particles.Length;
        for (int i = 0; i < count; i++)
            Destroy(_particles[i]);
        Destroy(gameObject);
    }
}
