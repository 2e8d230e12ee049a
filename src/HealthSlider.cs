/*
 * Drives a two-layer health bar. The slider jumps straight to the new value, while the background
 * fill trails behind and shrinks toward it in Update, showing recent damage as a band. An increase
 * moves both layers at once.
 */
using UnityEngine;
using UnityEngine.UI;


public class HealthSlider : MonoBehaviour
{
	Slider m_slider;
	public RectTransform fill_bg;
	public float m_value = 1;
	float speed = 0.35f;
	private void Awake() {
		m_slider = GetComponent<Slider>();
	}

	public void Reset()
	{
		m_value = m_slider.value;
		fill_bg.anchorMax = new Vector2(m_value, 1);
	}

	public void SetValue(float v) {
		m_value = v;
		m_slider.value = v;
		fill_bg.anchorMax = new Vector2(v, 1);
	}

	public void ChangeValue(float v) {
		m_slider.value = v;
		if (m_value <= v) {
			m_value = v;
			fill_bg.anchorMax = new Vector2(v, 1);
		}
	}

	private void Update()
	{
		// Shrinks at 0.35 per second, so a drop from 1.0 to 0.5 takes about 1.43 seconds to catch
		// up.
		if (m_value > m_slider.value)
		{
			m_value -= speed * Time.deltaTime;
			fill_bg.anchorMax = new Vector2(m_value, 1);
			
			
		}
	}
}
