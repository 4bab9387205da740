-- Management database: views (read only).

-- every file type with each of its extensions (a type without extensions gives one row with
-- null extension columns)
CREATE VIEW VW_FILE_TYPE_ASSOCIATIONS AS
	SELECT ft.id AS file_type_id, ft.name AS file_type_name, ft.icon_file AS icon_file,
		fe.id AS file_ext_id, fe.name AS file_ext_name
	FROM File_Types ft LEFT OUTER JOIN File_Extensions fe ON fe.file_type_id = ft.id;

-- the file types an application is associated with (it has actions for them), with their
-- extensions
CREATE VIEW VW_APPLICATION_FILE_TYPE_ASSOCIATIONS AS
	SELECT DISTINCT fta.app_id AS app_id, ft.id AS file_type_id, ft.name AS file_type_name,
		ft.icon_file AS icon_file, fe.id AS file_ext_id, fe.name AS file_ext_name
	FROM File_Type_Actions fta
		INNER JOIN File_Types ft ON ft.id = fta.file_type_id
		LEFT OUTER JOIN File_Extensions fe ON fe.file_type_id = ft.id;
