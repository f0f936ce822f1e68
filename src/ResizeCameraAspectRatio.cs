using UnityEngine;

public class ResizeCameraAspectRatio : MonoBehaviour {
	public Camera camera;
	
	/// <summary>
	/// Letterboxes or pillarboxes the viewport to 4:3. At 1920×1080, factor = 1.778 / 1.333 = 1.333
	/// and f = 0.75, giving width 0.75 centred at x = 0.125.
	/// </summary>
	void Start (){
	
		//definimos el ancho y el alto que el juego tendra siempre
		//su camara ortografica debe estar definida segun estos valores 
		//ex: ortographicSize = 30
		float targetaspect = 1.3333334f;//4:3
		
		//se calcula la relacion de aspecto actual
		float currentaspect = ( float ) Screen.width / ( float ) Screen.height;

		//se calcula la relacion de aspecto actual segun la constante definida anteriormente
		float factor = currentaspect / targetaspect;
		
		//se asigna la camara
		camera = GetComponent<Camera>();

		//si la relacion de aspecto es menor que el establecido, se recalcula la camara
		if ( factor < 1f ){//10 / 16 = 0.625
			
			// At 1280×1024, factor = 1.25 / 1.333 = 0.9375, giving height 0.9375 with bars of
			// 0.03125 above and below.
			Rect r = camera.rect;//se asigna el recorte
			r.width = 1f;//ajusta el ancho de pantalla completo
			r.height = factor;//ajusta el alto a la pantalla, siendo 1f para mantener la camara tan ancha como el objetivo
			r.x = 0;//sitúa el recorte en caso de ser necesario
			r.y = ( 1f - factor ) / 2f;//sitúa el recorte en caso de ser necesario
			
			//se asocia a la camara
			camera.rect = r;
			
		}else{//si no, el valor es mayor y hay q calcularlo diferente
		
			float f = 1f / factor;//10 / 16 = 0.625
			
			Rect r = camera.rect;//se asigna el recorte
			r.width = f;//factor es menor que 1, asi que el recorte es mayor que la pantalla y es necesario con width
			r.height = 1f;//ajusta el alto a la pantalla, siendo 1f para mantener la camara tan ancha como el objetivo
			// Splits the unused width equally into left and right bars.
			r.x = ( 1f - f ) / 2f;//sitúa el recorte en caso de ser necesario
			r.y = 0;//sitúa el recorte en caso de ser necesario
			
			//se asocia a la cámara
			camera.rect = r;
		}
	}
	
	void Update (){
		
	}
}
