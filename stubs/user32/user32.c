/*
 * Stand-in for user32: Mono maps "user32" to its own support library, which lacks the three
 * calls ELVAROComboBox makes (GetComboBoxInfo, GetWindowDC, ReleaseDC). Built with gcc against
 * libX11 and mapped by the <dllmap> entries in RenlaBex.exe.config. Under Mono a control's
 * Handle is its X11 window; the device context handed out is a GDI+ graphics of that window,
 * which Graphics.FromHdc accepts.
 */
#include <X11/Xlib.h>
#include <dlfcn.h>
#include <stddef.h>

typedef struct { int left, top, right, bottom; } RECT;
typedef struct {
    int cbSize;
    RECT rcItem;
    RECT rcButton;
    void *stateButton;
    void *hwndCombo;
    void *hwndEdit;
    void *hwndList;
} COMBOBOXINFO;

typedef int (*CreateFromXDrawable) (Drawable, Display *, void **);
typedef int (*DeleteGraphics) (void *);

static Display *display;
static CreateFromXDrawable create_graphics;
static DeleteGraphics delete_graphics;
static Pixmap scratch;
static int x_failed;

static int ignore_x_error (Display *d, XErrorEvent *e)
{
    x_failed = 1;
    return 0;
}

static int connect (void)
{
    if (!display) {
        void *gdiplus = dlopen ("libgdiplus.so.0", RTLD_LAZY);
        if (!gdiplus)
            gdiplus = dlopen ("libgdiplus.so", RTLD_LAZY);
        if (!gdiplus)
            return 0;
        create_graphics = (CreateFromXDrawable) dlsym (gdiplus, "GdipCreateFromXDrawable_linux");
        delete_graphics = (DeleteGraphics) dlsym (gdiplus, "GdipDeleteGraphics");
        display = XOpenDisplay (NULL);
    }
    return display && create_graphics && delete_graphics;
}

/* Size of the window, 0 when it is not a window. */
static int window_size (void *hwnd, unsigned int *width, unsigned int *height)
{
    Window root;
    int x, y;
    unsigned int border, depth;
    XErrorHandler previous;

    if (!connect () || !hwnd)
        return 0;
    x_failed = 0;
    previous = XSetErrorHandler (ignore_x_error);
    XGetGeometry (display, (Drawable) hwnd, &root, &x, &y, width, height, &border, &depth);
    XSync (display, False);
    XSetErrorHandler (previous);
    return !x_failed;
}

/* The button is a square at the right edge inside a 2-pixel frame; the edit area is left of it. */
int GetComboBoxInfo (void *hwndCombo, COMBOBOXINFO *info)
{
    unsigned int width, height;
    int button;

    if (!info || !window_size (hwndCombo, &width, &height))
        return 0;
    button = (int) height - 4;
    info->rcButton.left = (int) width - 2 - button;
    info->rcButton.top = 2;
    info->rcButton.right = (int) width - 2;
    info->rcButton.bottom = (int) height - 2;
    info->rcItem.left = 3;
    info->rcItem.top = 3;
    info->rcItem.right = info->rcButton.left - 1;
    info->rcItem.bottom = (int) height - 3;
    info->stateButton = NULL;
    info->hwndCombo = hwndCombo;
    info->hwndEdit = NULL;
    info->hwndList = NULL;
    return 1;
}

/*
 * A window that Mono has made but not yet sent to the X server (it has its own connection) gets
 * a one-pixel scratch pixmap instead: that paint is lost, and the next WM_PAINT draws the window.
 */
void *GetWindowDC (void *hWnd)
{
    void *graphics = NULL;
    unsigned int width, height;
    Drawable drawable = (Drawable) hWnd;

    if (!window_size (hWnd, &width, &height)) {
        if (!display)
            return NULL;
        if (!scratch)
            scratch = XCreatePixmap (display, DefaultRootWindow (display), 1, 1, DefaultDepth (display, DefaultScreen (display)));
        drawable = scratch;
    }
    if (create_graphics (drawable, display, &graphics) != 0)
        return NULL;
    return graphics;
}

int ReleaseDC (void *hWnd, void *hDC)
{
    if (!hDC || !connect ())
        return 0;
    delete_graphics (hDC);
    XFlush (display);
    return 1;
}
