/* Stand-in for Windows' user32.dll, which Mono lacks. acmgdinternal.dll.config maps user32.dll to
   this library; each export hands its call to the managed handler that StandIn.User32
   (stubs/User32.cs) installs when the library loads, and that answers from the WinForms state. */
#include <stdint.h>

typedef struct { int32_t x, y; } POINT;

/* The order of StandIn.User32.Call. */
enum { SEND_MESSAGE, POST_MESSAGE, GET_MESSAGE_POS, CHILD_WINDOW_FROM_POINT, GET_CLASS_NAME,
       SCREEN_TO_CLIENT, GET_KEY_STATE, REGISTER_WINDOW_MESSAGE, GET_WINDOW_LONG };

typedef intptr_t (*handler_t)(int32_t call, void *hwnd, intptr_t a, intptr_t b, intptr_t c);
static handler_t handler;

void User32StandInInstall(handler_t h) { handler = h; }

intptr_t SendMessage(void *hwnd, int32_t msg, intptr_t wparam, intptr_t lparam)
{ return handler(SEND_MESSAGE, hwnd, msg, wparam, lparam); }

int32_t PostMessage(void *hwnd, int32_t msg, intptr_t wparam, intptr_t lparam)
{ return (int32_t)handler(POST_MESSAGE, hwnd, msg, wparam, lparam); }

uint32_t GetMessagePos(void)
{ return (uint32_t)handler(GET_MESSAGE_POS, 0, 0, 0, 0); }

void *ChildWindowFromPoint(void *parent, POINT pt)
{ return (void *)handler(CHILD_WINDOW_FROM_POINT, parent, pt.x, pt.y, 0); }

int32_t GetClassName(void *hwnd, char *name, int32_t max)
{ return (int32_t)handler(GET_CLASS_NAME, hwnd, (intptr_t)name, max, 0); }

int32_t ScreenToClient(void *hwnd, POINT *pt)
{ return (int32_t)handler(SCREEN_TO_CLIENT, hwnd, (intptr_t)pt, 0, 0); }

int32_t GetKeyState(int32_t key)
{ return (int32_t)handler(GET_KEY_STATE, 0, key, 0, 0); }

int32_t RegisterWindowMessage(const char *name)
{ return (int32_t)handler(REGISTER_WINDOW_MESSAGE, 0, (intptr_t)name, 0, 0); }

int64_t GetWindowLong(void *hwnd, int32_t index)
{ return handler(GET_WINDOW_LONG, hwnd, index, 0, 0); }
