/*
 * Shows player health the opposite way round from a trailing fill. The background fill jumps
 * straight to the new value, and the slider follows later: Update waits 0.5 seconds, then drains
 * m_value at 0.25 per second down to the fill. The handle is shown only while the slider is
 * draining.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class PlayerHpSlider : MonoBehaviour
{
	Slider m_slider;
	public Image handleImg;
	public RectTransform fill_bg;
	public float m_value = 1;
	float speed = 0.25f;

	float timeWait;

	bool isUpdate;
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
		// While a drain is running, isUpdate is true, so a new hit adds no second pause and the
		// drain simply continues to the lower fill.
		if (!isUpdate)
		{
			timeWait = 0.5f;
		}

		fill_bg.anchorMax = new Vector2(v, 1);
		
		if (m_value <= v) {
			m_value = v;
			m_slider.value = v;
		}
	}

	private void Update()
	{
		if (timeWait > 0)
		{
			timeWait -= Time.deltaTime;
		}
		else if (m_value > fill_bg.anchorMax.x)
		{
			isUpdate = true;
			handleImg.gameObject.SetActive(true);
			
			m_value -= speed * Time.deltaTime;
			
			m_slider.value = m_value;
			
			
		}
		else
		{
			isUpdate = false;
			handleImg.gameObject.SetActive(false);
		}
		
	}
}
