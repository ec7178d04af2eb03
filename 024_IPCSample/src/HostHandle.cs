// 013 is referenced for HWND__ only: its own FrameMetadata2 would hide the IPC library's.
extern alias DordeLioTypes;
global using HWND__ = DordeLioTypes::HWND__;
