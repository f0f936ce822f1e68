/*
 * Moves the attached camera toward cameraTarget on each axis with SmoothDamp. It stops following
 * an axis when the main camera's view passes one of four boundary transforms, and resumes once the
 * player comes back inside an inner margin of the view. It also zooms the orthographic size
 * between cameraZoomMin and cameraZoomMax, depending on whether the player is above the height
 * where it last stood on the ground. DetermineCameraPosition lets other code jump cameraTarget to
 * one of the positions in cameraTargetList.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraSmoothFollow2D : MonoBehaviour
{
    public List<GameObject> cameraTargetList = new List<GameObject>();
    public GameObject cameraTarget;
    public GameObject player;
    public bool cameraFollowX;
    public bool cameraFollowY;
    public bool cameraZoom;
    public float cameraZoomMin;
    public float cameraZoomMax;
    public float cameraZoomTime;
    public float smoothTime;

    private bool cameraFollowHeight;
    private float cameraHeight;
    private Transform thisTransform;
    private Vector2 velocity;
    private float curPos;
    private float startPos;
    private float playerJumpHeight;
    private CharacterController characterController;
    private bool cameraHasRepositioned;
    private float factorVelReposCam;

    public float porcentajeActivadoresInternos;
    //activadores externos de la camara
    public Transform derecha;
    public Transform izquierda;
    public Transform arriba;
    public Transform abajo;
    //activadores inernos de la camara
    private Vector3 tempTopRight;
    private Vector3 tempBottomLeft;
    private Vector3 tempInsideLeftBorder;
    private Vector3 tempInsideRightBorder;
    private Vector3 tempInsideTopBorder;
    private Vector3 tempInsideBottomBorder;

    //revisar si ha pasado un borde
    private bool bordeDerecha;
    private bool bordeIzquierda;
    private bool bordeArriba;
    private bool bordeAbajo;

    void Awake()
    {
        cameraHasRepositioned = false;
        factorVelReposCam = 1;
        cameraFollowHeight = false;
        cameraHeight = 2.5f;
        velocity = new Vector2(0, 0);
        curPos = 0;
        cameraZoom = true;
        // player must be assigned before Awake runs, and cameraZoom is forced on here whatever the
        // inspector holds.
        characterController = player.GetComponent<CharacterController>();
    }

    // Use this for initialization 
    void Start()
    {
        thisTransform = transform;
    }

    // Update is called once per frame 
    void Update()
    {
        tempTopRight = Camera.mainCamera.ViewportToWorldPoint(new Vector3(1, 1, Camera.mainCamera.nearClipPlane));
        tempBottomLeft = Camera.mainCamera.ViewportToWorldPoint(new Vector3(0, 0, Camera.mainCamera.nearClipPlane));
        tempInsideLeftBorder = Camera.mainCamera.ViewportToWorldPoint(new Vector3(porcentajeActivadoresInternos, 0, Camera.mainCamera.nearClipPlane));
        tempInsideRightBorder = Camera.mainCamera.ViewportToWorldPoint(new Vector3(1 - porcentajeActivadoresInternos, 1, Camera.mainCamera.nearClipPlane));
        tempInsideTopBorder = Camera.mainCamera.ViewportToWorldPoint(new Vector3(1, 1-porcentajeActivadoresInternos, Camera.mainCamera.nearClipPlane));
        tempInsideBottomBorder = Camera.mainCamera.ViewportToWorldPoint(new Vector3(0, porcentajeActivadoresInternos, Camera.mainCamera.nearClipPlane));
        // Crossing a boundary switches that axis off and records which side caused it; the left
        // and bottom checks run only while the axis is still followed, so the right and top checks
        // take precedence in the same frame.
        if (tempTopRight.x > derecha.transform.position.x)
        {
            cameraFollowX = false;
            bordeDerecha = true;
        }
        if (tempBottomLeft.x < izquierda.transform.position.x && cameraFollowX)
        {
            cameraFollowX = false;
            bordeIzquierda = true;
        }
        if (tempTopRight.y > arriba.transform.position.y)
        {
            cameraFollowY = false;
            bordeArriba = true;
        }
        if (tempBottomLeft.y < abajo.transform.position.y && cameraFollowY)
        {
            cameraFollowY = false;
            bordeAbajo = true;
        }
        //revisar si vuelve a seguir
        if (!cameraFollowX)
        {
            // Following resumes only through the side opposite the recorded boundary: after
            // stopping at the right boundary, the player must move left of the inner left line.
            if (player.transform.position.x < tempInsideLeftBorder.x && bordeDerecha)
            {
                cameraFollowX = true;
                bordeDerecha = false;
            }
        }
        if (!cameraFollowX)
        {
            if (player.transform.position.x > tempInsideRightBorder.x && bordeIzquierda)
            {
                cameraFollowX = true;
                bordeIzquierda = false;
            }
        }
        if (!cameraFollowY)
        {
            if (player.transform.position.y < tempInsideBottomBorder.y && bordeArriba)
            {
                cameraFollowY = true;
                bordeArriba = false;
            }
        }
        if (!cameraFollowY)
        {
            if (player.transform.position.y > tempInsideTopBorder.y && bordeAbajo)
            {
                cameraFollowY = true;
                bordeAbajo = false;
            }
        }
        if (cameraHasRepositioned)
        {
            factorVelReposCam = 4;
        }
        else
        {
            factorVelReposCam = 2;
        }
        if (cameraFollowX)
        {
            // velocity keeps the SmoothDamp state for each axis between frames; the effective
            // smoothing time is 3.5 times smoothTime.
            float tempPosX = Mathf.SmoothDamp(thisTransform.position.x, cameraTarget.transform.position.x, ref velocity.x, smoothTime * 3.5f);
            thisTransform.position = new Vector3(tempPosX, thisTransform.position.y, thisTransform.position.z);
        }
        if (cameraFollowY)
        {
            float tempPosY = Mathf.SmoothDamp(thisTransform.position.y, cameraTarget.transform.position.y, ref velocity.y, smoothTime * 3.5f);
            thisTransform.position = new Vector3(thisTransform.position.x, tempPosY, thisTransform.position.z);
        }
        if (!cameraFollowY && cameraFollowHeight)
        {
            transform.position = new Vector3(transform.position.x, cameraHeight, transform.position.z);
        }
        if (cameraZoom)
        {
            if (characterController.isGrounded)
            {
                // startPos is the player's height at its last grounded frame.
                startPos = player.transform.position.y;
            }
            curPos = player.transform.position.y;
            playerJumpHeight = curPos - startPos;
            // Any rise above startPos, however small, selects the full zoom range, so the target
            // size is cameraZoomMin at or below startPos and cameraZoomMax otherwise.
            if (playerJumpHeight < 0)
            {
                playerJumpHeight = 0;
            }
            if (playerJumpHeight > 0)
            {
                playerJumpHeight = cameraZoomMax - cameraZoomMin;
            }
            // Eases toward the target each frame: with deltaTime 0.02 and cameraZoomTime 2, it
            // closes 20% of the remaining gap.
            camera.orthographicSize = Mathf.Lerp(camera.orthographicSize, playerJumpHeight + cameraZoomMin, Time.deltaTime * cameraZoomTime * 5);
        }
    }
    /// <summary>
    /// Moves cameraTarget to the entry at aCameraPosition, which must be a valid index into
    /// cameraTargetList; index 0 clears cameraHasRepositioned and any other index sets it.
    /// </summary>
    public void DetermineCameraPosition(int aCameraPosition)
    {
        GameObject cameraPosition = (GameObject)cameraTargetList[aCameraPosition];
        cameraTarget.transform.position = cameraPosition.transform.position;
        cameraHasRepositioned = true;
        if (aCameraPosition == 0)
        {
            cameraHasRepositioned = false;
        }
    }
}
