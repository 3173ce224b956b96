/*
 * Holds arrays of location buttons, lock images, caption texts and point images.
 */
using UnityEngine;

public class IF_ContainerLocation : IF_Container {
    public IF_ButtonColor1x1[] locationButtons;
    public IF_ImageMulti1x1[] locationLocks;
    public IF_Text[] captionNumber;
    public IF_Image1x1[] points;
}
