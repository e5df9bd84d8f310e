profile "Perm Profile" { Caption = 'Profile'; }
profileextension "Perm Profile Ext" extends "Perm Profile" { Caption = 'More'; }
permissionset 50300 "Perm Set" { Permissions = codeunit "Perm Mgt." = X; }
permissionsetextension 50301 "Perm Set Ext" extends "Perm Set" { Permissions = codeunit "Perm Mgt." = X; }
entitlement "Perm Entitlement" { Type = Role; }
